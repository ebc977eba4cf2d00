/*
 * Hosts a numeric up-down control in a tool strip and forwards range, value, step and precision
 * properties straight to it. A designer container holds a ToolTip bound to the inner control, and
 * Dispose releases that container along with the host. ValueChanged subscriptions go straight to
 * the inner control rather than being re-raised.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripNumericUpDown : ToolStripControlHost
    {
        #region Fields

        protected NumericUpDown numericUpDown;

        #endregion

        #region Constructors

        public ToolStripNumericUpDown()
            : base(new ModifiedNumericUpDown())
        {
            // Creates the container and tool tip; Dispose depends on components being set here.
            InitializeComponent();
            // The hosted control is a ModifiedNumericUpDown but is used only through NumericUpDown
            // members.
            numericUpDown = Control as NumericUpDown;
        }

        #endregion

        #region Component Designer Generated Code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        }
        #endregion

        #region Properties

        public decimal Minimum
        {
            get { return numericUpDown.Minimum; }
            set { numericUpDown.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return numericUpDown.Maximum; }
            set { numericUpDown.Maximum = value; }
        }

        public decimal Value
        {
            get { return numericUpDown.Value; }
            // NumericUpDown rejects a value outside Minimum to Maximum with
            // ArgumentOutOfRangeException, so the range needs setting before the value.
            set { numericUpDown.Value = value; }
        }

        public decimal Increment
        {
            get { return numericUpDown.Increment; }
            set { numericUpDown.Increment = value; }
        }

        public int DecimalPlaces
        {
            get { return numericUpDown.DecimalPlaces; }
            set { numericUpDown.DecimalPlaces = value; }
        }

        public string ToolTipText
        {
            get { return base.ToolTipText; }
            // Attaches the text to the inner control through the ToolTip, so it shows when
            // hovering over the up-down control itself.
            set { toolTip.SetToolTip(numericUpDown, value); }
        }


        #endregion

        #region Events

        /// <summary>
        /// Handlers are added to the inner control, so they receive it, not this item, as sender.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add { numericUpDown.ValueChanged += value; }
            remove { numericUpDown.ValueChanged -= value; }
        }

        #endregion
    }
}
