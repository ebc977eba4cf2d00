/*
 * Check box whose ReadOnly flag makes OnClick skip the base handler. User clicks then leave
 * Checked unchanged and raise no Click event, while code can still set Checked directly.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    public class ReadOnlyCheckBox : CheckBox
    {
        private IContainer components;

        public ReadOnlyCheckBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A plain flag with no visual effect; the box looks the same either way.
        /// </summary>
        public bool ReadOnly { get; set; }

        protected override void OnClick(System.EventArgs e)
        {
            if (!ReadOnly)
            {
                base.OnClick(e);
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

        private void InitializeComponent()
        {
            components = new Container();
        }
    }

}
