using System;
using System.Drawing;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor
{
    using Resources = MivaTro.Enterprise.Infrastructure.Properties.Resources;

    /// <summary>
    /// Dialog around an editor that is both an IObjectEditor and a Control: a header with the
    /// object's image and name, the editor, then OK and Cancel. A modal form is only hidden when it
    /// closes, so one instance serves any number of AddObject and EditObject calls.
    /// </summary>
    public class ObjectEditorForm<T> : Form
    {
        private readonly IObjectEditor<T> editor;
        private readonly Control editorControl;
        private readonly FlowLayoutPanel headerPanel;
        private readonly FlowLayoutPanel buttonPanel;
        private readonly PictureBox pictureBox;
        private readonly Label titleLabel;

        public ObjectEditorForm(IObjectEditor<T> editor)
        {
            this.editor = editor;
            editorControl = editor as Control;
            Font = SystemFonts.MessageBoxFont;

            pictureBox = new PictureBox { Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
            titleLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left, Font = new Font(Font, FontStyle.Bold) };
            headerPanel = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Top, BackColor = SystemColors.Window, Padding = new Padding(6) };
            headerPanel.Controls.AddRange(new Control[] { pictureBox, titleLabel });

            var okButton = new Button { Text = Resources.OkText };
            okButton.Click += OkButtonClick;
            // Cancel skips validation, so an invalid entry never keeps the dialog open.
            var cancelButton = new Button { Text = Resources.CancelText, DialogResult = DialogResult.Cancel, CausesValidation = false };
            buttonPanel = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            buttonPanel.Controls.AddRange(new Control[] { cancelButton, okButton });

            int width = editorControl.Width;
            editorControl.Dock = DockStyle.Top;
            // Docking runs from the last control added, so the header goes on top of the editor.
            Controls.Add(buttonPanel);
            Controls.Add(editorControl);
            Controls.Add(headerPanel);

            AcceptButton = okButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(width, ClientSize.Height);
            FitToEditor(this, EventArgs.Empty);
            // An editor that changes its own height, as when it shows other panels, resizes the
            // dialog with it.
            editorControl.SizeChanged += FitToEditor;
        }

        /// <summary>
        /// Shown in the header in place of the editor's ObjectImage.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// The window the dialog is shown over. Unlike Form.Owner any control will do.
        /// </summary>
        public new IWin32Window Owner { get; set; }

        public DialogResult AddObject(T value)
        {
            return ShowEditor(Resources.AddText, value);
        }

        public DialogResult EditObject(T value)
        {
            return ShowEditor(Resources.EditText, value);
        }

        private DialogResult ShowEditor(string action, T value)
        {
            editor.Object = value;
            titleLabel.Text = editor.ObjectName;
            Text = string.Format("{0} {1}", action, editor.ObjectName);
            pictureBox.Image = Image ?? editor.ObjectImage;

            return ShowDialog(Owner);
        }

        private void FitToEditor(object sender, EventArgs e)
        {
            ClientSize = new Size(ClientSize.Width, headerPanel.PreferredSize.Height + editorControl.Height + buttonPanel.PreferredSize.Height);
        }

        /// <summary>
        /// ValidateChildren runs the editor's own Validating and Validated handlers first, which
        /// an Enter key press on the accept button would otherwise skip.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            if (ValidateChildren() && editor.ValidateObject())
                DialogResult = DialogResult.OK;
        }
    }
}
