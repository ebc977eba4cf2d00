using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    public partial class ImageComboTextBox : TextBox
    {
        const int WM_LBUTTONDOWN = 0x0201;

        public ImageComboTextBox()
        {
            InitializeComponent();
            // to keep selected TextBox text - override WndProc
            HideSelection = false;
        }

        protected override void WndProc(ref Message m)
        {
            bool reSelect = false;
            // Receiving this message makes the
            // parent form activated -- preserve the
            // selection state of the text box.
            if (m.Msg == WM_LBUTTONDOWN)
            {
                // A click into text that is already fully selected and focused keeps default caret
                // placement.
                if (Text != SelectedText || !Focused)
                {
                    reSelect = true;
                }
            }
            base.WndProc(ref m);
            // Restore the selected text.
            if (reSelect)
            {
                SelectAll();
            }
        }
    }
}
