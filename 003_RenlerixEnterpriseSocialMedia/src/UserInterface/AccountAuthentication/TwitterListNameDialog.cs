/*
 * Lets the user name a Twitter list either by typing its owner and list name or by entering its
 * URL, keeping both forms in step. Editing owner or name rebuilds the URL and locks the URL box;
 * editing the URL parses it back and locks the other two. PromptForInfo loads the accounts, shows
 * the dialog modally and, on OK, returns the formatted owner, name and selected account's
 * authenticator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
    public partial class TwitterListNameDialog : Form, IAuthDialog
    {
        private const string TwitterListUrlFormat = "https://twitter.com/{0}/lists/{1}";
        /// <summary>
        /// True only while one handler writes into the other side's boxes; the TextChanged handler
        /// fired by that write then only clears errors and returns, instead of toggling read-only
        /// state or writing back.
        /// </summary>
        private bool preventDisable;

        public TwitterListNameDialog()
        {
            InitializeComponent();

            preventDisable = false;

            Font = ApplicationFont.Font;
        }

        /// <summary>
        /// Returns null unless the dialog closes with OK, for example after the cancel button.
        /// </summary>
        public DataSourceStreamInfo PromptForInfo(IEnumerable<Account> accounts)
        {
            PopulateAuthenticators(accounts);

            if (ShowDialog() == DialogResult.OK)
            {
                return new DataSourceStreamInfo
                {
                    Owner = FormatOwner(listOwnerTextBox.Text),
                    Name = FormatName(listNameTextBox.Text),
                    Authenticator = GetAuthenticator()
                };
            }

            return null;
        }

        /// <summary>
        /// Shows each Account by its Name; any other item keeps its default text.
        /// </summary>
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
        /// Uses |= so all three checks run and every blank box gets its error icon. The URL box is
        /// only checked for being blank here; its format is checked when it validates.
        /// </summary>
        private void Button2Click(object sender, EventArgs e)
        {
            bool error = CheckTextBox(listOwnerTextBox, listOwnerProvider, Resources.ListOwnerBlank);
            error |= CheckTextBox(listNameTextBox, listNameProvider, Resources.ListNameBlank);
            error |= CheckTextBox(listUrlTextBox, listUrlProvider, Resources.InvalidUrlFormatError);

            if (error)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Returns true when the box is blank. Clear removes everything that provider shows, not
        /// just this box's error.
        /// </summary>
        private bool CheckTextBox(TextBox textBox, ErrorProvider provider, string error)
        {
            if (string.IsNullOrEmpty(textBox.Text))
            {
                provider.SetError(textBox, error);
                return true;
            }
            else
            {
                provider.Clear();
                return false;
            }
        }

        private string FormatName(string text)
        {
            return FormatText(text, "-");
        }

        private string FormatOwner(string text)
        {
            return FormatText(text, string.Empty);
        }

        /// <summary>
        /// Null or empty input becomes an empty string; otherwise spaces are replaced, so the name
        /// "my list" becomes "my-list" and the owner "some one" becomes "someone".
        /// </summary>
        private string FormatText(string text, string replacement)
        {
            if (!string.IsNullOrEmpty(text))
            {
                return text.Replace(" ", replacement);
            }

            return string.Empty;
        }

        private OAuthManager GetAuthenticator()
        {
            Account account = authenticatorComboBox.SelectedItem as Account;
            if (account != null)
            {
                return account.Authenticator;
            }

            return null;
        }

        /// <summary>
        /// Drops the path's leading slash and splits on '/': "/ab/lists/c-d" gives
        /// ["ab","lists","c-d"], so Owner is "ab" and Name "c-d", both URL-decoded. Returns null
        /// when either is empty or when any step throws, such as on a malformed URI.
        /// </summary>
        private DataSourceStreamInfo GetListInfo(string url)
        {
            try
            {
                Uri uri = new Uri(url);

                string[] split = uri.AbsolutePath.Remove(0, 1).Split('/');

                if (split.Length < 2)
                {
                    return null;
                }

                DataSourceStreamInfo info = new DataSourceStreamInfo
                {
                    Owner = System.Web.HttpUtility.UrlDecode(split[0]),
                    Name = System.Web.HttpUtility.UrlDecode(split[2])
                };

                return string.IsNullOrEmpty(info.Name) || string.IsNullOrEmpty(info.Owner)
                    ? null
                    : info;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Handles TextChanged for both the owner and the name box. The URL box stays read-only
        /// while either has text and is emptied once both are empty.
        /// </summary>
        private void ListOwnerTextBoxTextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(listNameTextBox.Text))
            {
                listNameProvider.Clear();
            }

            if (!string.IsNullOrEmpty(listOwnerTextBox.Text))
            {
                listOwnerProvider.Clear();
            }

            if (preventDisable)
            {
                return;
            }

            bool isEmpty = string.IsNullOrEmpty(listOwnerTextBox.Text) && string.IsNullOrEmpty(listNameTextBox.Text);

            listUrlTextBox.ReadOnly = !isEmpty;

            if (isEmpty)
            {
                listUrlTextBox.Text = string.Empty;
                return;
            }

            string owner = FormatOwner(listOwnerTextBox.Text);
            string name = FormatName(listNameTextBox.Text);

            // Set before writing the URL so ListUrlTextBoxTextChanged neither locks these boxes
            // nor overwrites them.
            preventDisable = true;

            listUrlTextBox.Text = string.Format(TwitterListUrlFormat, owner, name);
            listUrlTextBox.SelectionStart = listUrlTextBox.Text.Length;

            preventDisable = false;
        }

        /// <summary>
        /// Mirrors the owner/name handler: any URL text locks the owner and name boxes, and
        /// clearing the URL clears and unlocks them.
        /// </summary>
        private void ListUrlTextBoxTextChanged(object sender, EventArgs e)
        {
            bool isEmpty = string.IsNullOrEmpty(listUrlTextBox.Text);

            if (!isEmpty)
            {
                listUrlProvider.Clear();
            }

            if (preventDisable)
            {
                return;
            }

            listOwnerTextBox.ReadOnly = listNameTextBox.ReadOnly = !isEmpty;

            if (isEmpty)
            {
                listNameTextBox.Text = listOwnerTextBox.Text = string.Empty;
                return;
            }

            DataSourceStreamInfo info = GetListInfo(listUrlTextBox.Text);

            // Stops the writes below from re-entering ListOwnerTextBoxTextChanged; a URL that
            // cannot be parsed blanks both boxes rather than leaving old values.
            preventDisable = true;

            if (info != null)
            {
                listOwnerTextBox.Text = FormatOwner(info.Owner);
                listNameTextBox.Text = FormatName(info.Name);
            }
            else
            {
                listOwnerTextBox.Text = string.Empty;
                listNameTextBox.Text = string.Empty;
            }

            preventDisable = false;
        }

        /// <summary>
        /// A non-empty URL that GetListInfo cannot parse shows the error and cancels validation,
        /// which holds focus in the box; the cancel button has CausesValidation off so it can still
        /// close the dialog.
        /// </summary>
        private void ListUrlTextBoxValidating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(listUrlTextBox.Text))
            {
                listUrlProvider.Clear();
                return;
            }
            
            if (GetListInfo(listUrlTextBox.Text) == null)
            {
                listUrlProvider.SetError(listUrlTextBox, Resources.InvalidUrlFormatError);
                e.Cancel = true;
            }
            else
            {
                listUrlProvider.Clear();
            } 
        }

        /// <summary>
        /// Replaces any earlier items and preselects the first account when there is one.
        /// </summary>
        private void PopulateAuthenticators(IEnumerable<Account> accounts)
        {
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
