using System;
using System.Diagnostics;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;

namespace Renlerix.Enterprise.SocialMedia.Common.Authentication
{
    /// <summary>
    /// Asks for one line of text. When a page address is given it is shown above the entry box,
    /// with a button that opens it in the system browser; the user signs in there and types what
    /// the page gives (a PIN, or the address it ends on).
    /// </summary>
    public class EntryDialog : Form
    {
        private readonly TextBox pageBox = new TextBox { ReadOnly = true, Width = 420 };
        private readonly Button openButton = new Button { Text = "Open page", AutoSize = true };
        private readonly TextBox entryBox = new TextBox { Width = 420 };

        public EntryDialog(string title, string prompt)
        {
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
            buttons.Controls.AddRange(new Control[] { okButton, cancelButton });

            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
            layout.Controls.AddRange(new Control[] { new Label { Text = prompt, AutoSize = true, MaximumSize = new System.Drawing.Size(420, 0) },
                                                     pageBox, openButton, entryBox, buttons });
            openButton.Click += OnOpenClick;

            Text = title;
            Font = ApplicationFont.Font;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.Add(layout);
        }

        /// <summary>
        /// Returns the trimmed entry, or an empty string when the dialog is cancelled.
        /// </summary>
        protected string Prompt(string pageUrl)
        {
            pageBox.Text = pageUrl;
            pageBox.Visible = openButton.Visible = !string.IsNullOrEmpty(pageUrl);
            entryBox.Text = string.Empty;
            ActiveControl = entryBox;

            return ShowDialog() == DialogResult.OK ? entryBox.Text.Trim() : string.Empty;
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            try
            {
                Process.Start(pageBox.Text);
            }
            catch (Exception)
            {
                // Without a browser the address can still be copied from the box.
            }
        }
    }
}
