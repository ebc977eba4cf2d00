/*
 * Collects an Instagram username and the account to look it up with, and returns the name, the
 * resolved user id and the account's authenticator. PromptForInfo fills the account list and shows
 * the form. OkButtonClick passes the trimmed name and the account's access token to
 * InstagramUserApi.GetId, stores the answer in userId, and sets the OK result only when that id is
 * non-empty. PromptForInfo then reads userId and the selected account, so both rely on that click
 * having succeeded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
    /// <summary>
    /// Asks for an Instagram username and the authenticated account to look it up with. OK is
    /// accepted only once the name resolves to a user id.
    /// </summary>
    public partial class InstagramUserNameDialog : Form, IAuthDialog
    {
        /// <summary>
        /// Supplied by the caller and used only for the id lookup in OkButtonClick.
        /// </summary>
        private readonly InstagramUserApi api;
        /// <summary>
        /// Rewritten on every OK attempt, failed ones included, and read by PromptForInfo after the
        /// dialog closes.
        /// </summary>
        private string userId;

        public InstagramUserNameDialog(InstagramUserApi api)
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
            this.api = api;
        }

        /// <summary>
        /// Returns null on cancel.
        /// </summary>
        public DataSourceStreamInfo PromptForInfo(IEnumerable<Account> accounts)
        {
            PopulateAuthenticators(accounts);

            if (ShowDialog() == DialogResult.OK)
            {
                // The direct cast of SelectedItem is reached only after OkButtonClick found a
                // selected Account, so it does not meet null here.
                return new DataSourceStreamInfo
                           {
                               Name = nameTextBox.Text.Trim(),
                               Id = userId,
                               Authenticator = ((Account)authenticatorComboBox.SelectedItem).Authenticator
                           };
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

        /// <summary>
        /// A blank name, no account or a name the API cannot find all show the same error.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            Account account = authenticatorComboBox.SelectedItem as Account;
            string name = nameTextBox.Text.Trim();

            // The lookup is skipped, leaving userId null, when the name is blank or no account is
            // selected. GetId returns its answer directly, so the dialog waits on this call.
            userId = string.IsNullOrEmpty(name) || account == null ? null : api.GetId(name, account.AccessToken);

            // Covers a skipped lookup as well as a lookup that returns null or an empty string.
            if (string.IsNullOrEmpty(userId))
            {
                errorProvider.SetError(nameTextBox, Resources.CantFindUsernameText);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void PopulateAuthenticators(IEnumerable<Account> accounts)
        {
            // Cleared first so reusing the dialog does not list the accounts twice.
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
