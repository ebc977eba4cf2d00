/*
 * CheckBox that keeps its MinimumSize wide enough for its text plus the check glyph, and measures
 * again whenever Text or Font changes. Outside design mode only; button-style boxes are left
 * alone.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    public class CheckBoxControl : CheckBox
    {
        private IContainer components;

        #region Constructors (1) 

        public CheckBoxControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the first measure uses the base defaults.
            SetMinimumSize();
        }

        #endregion Constructors 

        #region Properties (2) 

        /// <summary>
        /// The text associated with the CheckBox.
        /// </summary>
        public override string Text
        {
            get { return base.Text;}
            // The base is set first, so the measure uses the new text.
            set { base.Text = value; SetMinimumSize(); }
        }

        /// <summary>
        /// The Font used to display text in the CheckBox.
        /// </summary>
        public override Font Font
        {
            get { return base.Font;}
            set { base.Font = value; SetMinimumSize(); }
        }

        #endregion Properties 

        #region Methods (3) 

        #region Protected Methods (2) 

        protected void SetMinimumSize()
        {
            // When skipped, any earlier MinimumSize stays as it was.
            if (!DesignMode && this.Appearance != Appearance.Button)
            {
                Size sz = TextRenderer.MeasureText(Text, Font);
                // Text measuring 60 pixels and a glyph 13 wide give a minimum width of 73.
                int width = sz.Width + UserInterfaceExtensions.CheckBoxSize.Width;
                // The current Height is reused, so only the width gets a real lower bound.
                MinimumSize = new Size(width, Height);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods 

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion Methods 
    }
}
