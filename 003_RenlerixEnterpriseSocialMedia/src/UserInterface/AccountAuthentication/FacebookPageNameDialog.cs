/*
 * Collects a Facebook page name and an optional account in a modal dialog and returns them as a
 * DataSourceStreamInfo. PromptForInfo fills the account list and shows the form. It builds a
 * result only after OkButtonClick has checked that the trimmed name is not blank and set the OK
 * result. The combo box shows each Account by its Name through the Format handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
    /// <summary>
    /// Asks for the name of a Facebook page and the authenticated account to read it through.
    /// </summary>
    public partial class FacebookPageNameDialog : Form, IAuthDialog
    {
        public FacebookPageNameDialog()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
        }

        /// <summary>
        /// Returns null on cancel; Authenticator is null when no account was given.
        /// </summary>
        public DataSourceStreamInfo PromptForInfo(IEnumerable<Account> accounts)
        {
            // The list is rebuilt before the form is shown, so the first account is preselected
            // whenever there is one.
            PopulateAuthenticators(accounts);

            if (ShowDialog() == DialogResult.OK)
            {
                // The name is trimmed here too, so "  MyPage " comes back as "MyPage", the same
                // text OkButtonClick checked.
                return new DataSourceStreamInfo {Name = nameTextBox.Text.Trim(), Authenticator = GetAuthenticator()};
            }

            return null;
        }

        private void AuthenticatorComboBoxFormat(object sender, ListControlConvertEventArgs e)
        {
            Account account = e.ListItem as Account;

            if (account == null)
            {
                return;
            }

            e.Value = account.Name;
        }

        private OAuthManager GetAuthenticator()
        {
            Account account = authenticatorComboBox.SelectedItem as Account;
            // An empty account list leaves no selection, which produces the null Authenticator.
            return account != null ? account.Authenticator : null;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Whitespace-only input such as "   " trims to empty and is rejected; the dialog stays
            // open and shows the error beside the text box.
            if (string.IsNullOrEmpty(nameTextBox.Text.Trim()))
            {
                errorProvider.SetError(nameTextBox, Resources.PageNameCannotBeBlank);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void PopulateAuthenticators(IEnumerable<Account> accounts)
        {
            // Cleared first so a second PromptForInfo call on the same form does not list the
            // accounts twice.
            authenticatorComboBox.Items.Clear();

            foreach (Account account in accounts)
            {
                authenticatorComboBox.Items.Add(account);
            }

            if (authenticatorComboBox.Items.Count > 0)
            {
                authenticatorComboBox.SelectedIndex = 0;
            }
        }
    }
}
