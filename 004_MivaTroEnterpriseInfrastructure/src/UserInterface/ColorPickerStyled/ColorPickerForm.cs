/*
 * A borderless popup that hosts DesignerColorPickerControl and dismisses itself once a colour is
 * picked. It also closes on Escape, when the full colour dialog is launched, or on a mouse click
 * outside its bounds. Outside clicks are caught through HookManager's global MouseClick event. The
 * handler is attached while the form is visible and detached when it is hidden or closed. A chosen
 * colour is passed on through SelectedColorChanged, DialogResult is set to OK, and the form hides
 * instead of closing.
 */
using System;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.UserInterface.ColorPickerStyled.GlobalHook;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPickerStyled
{
    public partial class ColorPickerForm : Form
    {
        private const int smallestWidth = 284;
        private const int smallestHeight = 300;

        public ColorPickerForm()
        {
            InitializeComponent();
            // OnLoad later copies this font onto the picker control, replacing the font the
            // designer set on it.
            this.Font = ApplicationFonts.ControlFont;
            this.Width = smallestWidth;
            this.Height = smallestHeight;
        }

        public event Action<System.Drawing.Color> SelectedColorChanged;

        public System.Drawing.Color SelectedColor
        {
            get
            {
                return this.colorPickerControl.SelectedColor;
            }
            set
            {
                this.colorPickerControl.SelectedColor = value;
            }
        }

        /// <summary>
        /// These are hidden with new rather than overridden, so the minimum-size clamp applies only
        /// when the property is reached through a ColorPickerForm reference. Setting it through a
        /// Form or Control reference skips the clamp.
        /// </summary>
        public new int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                // Should never be smaller then the smallest width and height required for the control
                base.Width = (value < smallestWidth) ? smallestWidth : value;
            }
        }

        public new int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                // Should never be smaller then the smallest width and height required for the control
                base.Height = (value < smallestHeight) ? smallestHeight : value;
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.colorPickerControl.Font = this.Font;
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            if (this.Visible)
            {
                try
                {
                    // Any exception thrown while subscribing is ignored, so the form still shows,
                    // but outside clicks will then not hide it.
                    HookManager.MouseClick += new MouseEventHandler(HookManager_MouseClick);
                }
                catch (System.Exception)
                {
                }
            }
            else
            {
                // Removing the handler on hide keeps a hidden form from reacting to global clicks.
                // It also avoids a second subscription when the form is shown again.
                HookManager.MouseClick -= HookManager_MouseClick;
            }

            base.OnVisibleChanged(e);
        }

        protected override void OnClosed(System.EventArgs e)
        {
            HookManager.MouseClick -= HookManager_MouseClick;

            base.OnClosed(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // close window
                this.Hide();
            }

            base.OnKeyUp(e);
        }

        private void colorPickerControl_SelectedColorChanged(System.Drawing.Color obj)
        {
            if (this.SelectedColorChanged != null)
            {
                this.SelectedColorChanged(obj);
            }
            // Setting DialogResult and then hiding lets a caller that showed the form modally see
            // OK once a colour is chosen.
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        void HookManager_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.Location.Equals(e.Location))
            {
                return;
            }

            if (this.Visible)
            {
                int left = this.Location.X;
                int top = this.Location.Y;
                int right = this.Location.X + this.Width;
                int bottom = this.Location.Y + this.Height;

                int mouseX = e.Location.X;
                int mouseY = e.Location.Y;

                // The bounds check is inclusive. For example, a form at (100,50) sized 284x300
                // spans x 100..384 and y 50..350. A click at (400,60) hides the form, while a
                // click at (384,60) does not.
                if (mouseX < left || mouseX > right || mouseY < top || mouseY > bottom)
                {
                    this.Hide();
                }
            }
        }

        private void colorPickerControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // close window
                this.Hide();
            }
        }

        private void colorPickerControl_ColorDialogLaunched()
        {
            this.Hide();
        }      
    }
}
