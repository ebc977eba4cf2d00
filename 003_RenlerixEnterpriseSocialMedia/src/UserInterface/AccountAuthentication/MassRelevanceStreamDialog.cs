using System;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
    /// <summary>
    /// Asks for the owner and name of a MassRelevance stream; both are required.
    /// </summary>
    public partial class MassRelevanceStreamDialog : Form
    {
        public MassRelevanceStreamDialog()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
        }

        /// <summary>
        /// Returns null on cancel.
        /// </summary>
        public DataSourceStreamInfo PromptForStreamInfo()
        {
            if (ShowDialog() == DialogResult.OK)
            {
                return new DataSourceStreamInfo {Owner = ownerTextBox.Text.Trim(), Name = nameTextBox.Text.Trim()};
            }

            return null;
        }

        /// <summary>
        /// Uses |= so both boxes are checked and each empty one gets its own error.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            bool error = CheckTextBox(ownerTextBox, Resources.StreamOwnerBlankError);
            error |= CheckTextBox(nameTextBox, Resources.StreamNameBlankError);

            if (error)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private bool CheckTextBox(TextBox textBox, string error)
        {
            bool blank = string.IsNullOrEmpty(textBox.Text.Trim());
            errorProvider.SetError(textBox, blank ? error : string.Empty);
            return blank;
        }
    }
}
