using System.ComponentModel;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu
{
    /// <summary>
    /// Base panel for drop-down content. It closes its ParentMenu on Escape or Alt+F4, so
    /// ParentMenu must be set before those keys arrive.
    /// </summary>
    public class PopupMenuControlBase : UserControl
    {
        #region Private Fields

        private IContainer components;

        #endregion

        #region Constructors

        public PopupMenuControlBase()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Set by the PopupMenu that hosts this panel. It is hidden from the designer and never
        /// serialized.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PopupMenu ParentMenu { get; set; }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Processes a dialog key. This method is called during message
        /// pre-processing to handle dialog characters, such as TAB, RETURN,
        /// ESCAPE, and arrow keys. This method is called only if the control
        /// is hosted in a container that supports the <see
        /// cref="ContainerControl"/> interface.
        /// </summary>
        /// <param name="keyData">
        /// One of the <see cref="Keys"/> values that represents the key to
        /// process.
        /// </param>
        /// <returns>
        /// <B>True</B> if the key was processed by the control; otherwise,
        /// <B>False</B> to allow normal processing of the key by the control.
        /// </returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Alt is checked first, so Alt+Escape is passed to the base handler and is not treated
            // as Escape.
            if ((keyData & Keys.Alt) == Keys.Alt)
            {
                if ((keyData & Keys.KeyCode) == Keys.F4)
                {
                    // Both keys close with reason Keyboard and return true, so no other handler
                    // acts on them.
                    ParentMenu.Close(ToolStripDropDownCloseReason.Keyboard);
                    return true;
                }
            }
            else if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                ParentMenu.Close(ToolStripDropDownCloseReason.Keyboard);
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="Control"/>
        /// and its child controls and optionally releases the managed
        /// resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to
        /// release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// The 40×32 size is only a default until content sizes the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PopupMenuControlBase
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            BorderStyle = BorderStyle.FixedSingle;
            this.Margin = new Padding(0);
            this.Name = "PopupMenuControlBase";
            this.Size = new System.Drawing.Size(40, 32);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
