/*
 * Maintains the accounts list view and keeps it in step with the application's account,
 * authentication and tab managers. Adding, authenticating, refreshing and removing all work
 * through AddAccountToList or the Account stored in each item's Tag. Each ends with
 * UpdateDependentButtons, so the Facebook page, Twitter list and Instagram user options are
 * enabled only while an authenticated account of the matching parent type exists. The Yes/No
 * authentication column is derived from AccountAuthenticationManager.Get, where a non-null result
 * means authenticated. Warnings come from six reusable option dialogs picked by data source type,
 * and removal asks for confirmation before dropping the last authenticated account of a parent
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Managers.Global;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public class AccountsViewController
    {
        private readonly AccountsView accountsView;
        private readonly ApplicationController applicationController;
        /// <summary>
        /// Each data source type has one prebuilt dialog, created once in the constructor and
        /// reused by ShowWarning, so any state a dialog keeps, such as ShouldShow, carries over
        /// between warnings.
        /// </summary>
        private readonly MessageBoxOptionForm facebookAccountMessageBox;
        private readonly MessageBoxOptionForm facebookPageMessageBox;
        private readonly MessageBoxOptionForm instagramAccountMessageBox;
        private readonly MessageBoxOptionForm instagramUserAccountMessageBox;
        private readonly MessageBoxOptionForm twitterAccountMessageBox;
        private readonly MessageBoxOptionForm twitterListMessageBox;

        public AccountsViewController(ApplicationController controller, AccountsView view)
        {
            applicationController = controller;
            accountsView = view;

            twitterAccountMessageBox = new MessageBoxOptionForm
            {
                Title = Resources.UnauthenticatedAccountWarningTitle,
                Message = Resources.UnauthenticatedAccountWarningMessage,
                Image = Resources.warning_32,
                Width = 400
            };

            twitterListMessageBox = new MessageBoxOptionForm
            {
                Title = Resources.TwitterListFailedToAuthenticateTitle,
                Message = Resources.TwitterListFailedToAuthenticateMessage,
                Image = Resources.warning_32,
                Width = 560
            };

            facebookAccountMessageBox = new MessageBoxOptionForm
            {
                Title = Resources.MustAuthenticateFacebookAccountTitle,
                Message = Resources.MustAuthenticateFacebookAccountMessage,
                Image = Resources.warning_32,
                Width = 400
            };

            facebookPageMessageBox = new MessageBoxOptionForm
            {
                Title = Resources.FacebookPageFailedToAuthenticateTitle,
                Message = Resources.FacebookPageFailedToAuthenticateMessage,
                Image = Resources.warning_32,
                Width = 560
            };

            instagramAccountMessageBox = new MessageBoxOptionForm
            {
                Title = Resources.MustAuthenticateInstagramAccountTitle,
                Message = Resources.MustAuthenticateInstagramAccountMessage,
                Image = Resources.warning_32,
                Width = 400
            };

            instagramUserAccountMessageBox = new MessageBoxOptionForm
            {
                Title = Resources.FacebookPageFailedToAuthenticateTitle,
                Message = Resources.InstagramUserFailedToAuthenticateMessage,
                Image = Resources.warning_32,
                Width = 400
            };
        }

        public void AddAccount(SocialMediaDataSourceType type)
        {
            Account account = applicationController.AccountController.AddNewAccount(type);

            // A null result means no account was created, and the list and buttons are left
            // untouched.
            if (account == null)
            {
                return;
            }

            if (!account.Authenticated)
            {
                ShowWarning(type);
            }

            // New accounts are always added checked, even after the unauthenticated warning;
            // unlike RefreshAccountList, no sort by name happens here.
            AddAccountToList(account, true);
            UpdateDependentButtons();
        }

        public void AuthenticateAccounts(ListView.SelectedListViewItemCollection selectedItems)
        {
            if (selectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem item in selectedItems.Cast<ListViewItem>())
            {
                var account = (Account)item.Tag;
                // Accounts that already have an authenticator registered are skipped, so running
                // this on a mixed selection only prompts for the unauthenticated ones.
                if (applicationController.AccountAuthenticationManager.Get(account) != null)
                {
                    continue;
                }

                OAuthManager authenticator = applicationController.AccountController.AuthenticateAccount(account.Name, account.SocialMediaDataSourceType);

                if (authenticator != null)
                {
                    account.Authenticator = authenticator;
                    // Column 1 is the authentication column created by AddAccountToList; it is
                    // updated in place instead of rebuilding the list.
                    item.SubItems[1].Text = Resources.Yes;
                    applicationController.TabController.AccountManager.UpdateAuthentication(account);
                }
                else
                {
                    // On failure the account stays in the list as unauthenticated and the
                    // type-specific warning is shown, and the loop goes on with the remaining
                    // selection.
                    ShowWarning(account.SocialMediaDataSourceType);
                }
            }

            // This is recomputed after the loop because successful authentications may leave no
            // unauthenticated account selected, which hides the button.
            ShowAuthenticationButton(selectedItems);
            UpdateDependentButtons();
        }

        public void RefreshAccountList()
        {
            // With an empty list, no item ends up checked after the rebuild.
            RefreshAccountList(new List<Account>());
        }

        public void RefreshAccountList(IList<Account> toCheck)
        {
            accountsView.ClearAccountList();
            List<Account> accounts = applicationController.AccountManager.Accounts;
            // Sorts by name with string.CompareTo, which compares using the current culture.
            accounts.Sort((a, b) => a.Name.CompareTo(b.Name));
            foreach (Account account in accounts)
            {
                // Contains relies on Account equality, so only accounts matching an entry in
                // toCheck come back checked.
                AddAccountToList(account, toCheck.Contains(account));
            }
            UpdateDependentButtons();
        }

        public bool RemoveSelectedAccounts()
        {
            // Returns false only when nothing is selected; otherwise it returns true even if every
            // removal was declined in AllowRemove.
            if (accountsView.ListView.SelectedItems.Count == 0)
            {
                return false;
            }

            foreach (ListViewItem item in accountsView.ListView.SelectedItems.Cast<ListViewItem>())
            {
                var account = item.Tag as Account;
                // Each selected account is handled on its own, so a declined confirmation skips
                // only that account.
                if (AllowRemove(account))
                {
                    item.Checked = false;
                    applicationController.AccountManager.Remove(account);
                    applicationController.AccountAuthenticationManager.Remove(account);
                    applicationController.RemoveAccountFromTabs(account);
                    accountsView.RemoveAccountFromList(item);
                }
            }
            UpdateDependentButtons();
            return true;
        }

        public void ShowAuthenticationButton(ListView.SelectedListViewItemCollection selectedItems)
        {
            // Starts hidden and is shown as soon as one selected account has no registered
            // authenticator; an empty selection leaves it hidden.
            accountsView.ShowAuthenticationButton = false;
            if (selectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem item in selectedItems.Cast<ListViewItem>())
            {
                var account = (Account)item.Tag;
                if (applicationController.AccountAuthenticationManager.Get(account) != null)
                {
                    continue;
                }

                accountsView.ShowAuthenticationButton = true;
                return;
            }
        }

        private void AddAccountToList(Account account, bool check)
        {
            bool authenticated = applicationController.AccountAuthenticationManager.Get(account) != null;
            // Column 0 holds the name, and column 1 holds the Yes/No text that
            // AuthenticateAccounts later overwrites.
            var item = new ListViewItem(new[]
                                            {
                                                account.Name,
                                                authenticated ? Resources.Yes : Resources.No
                                            })
                       {
                           // ImageIndex is the numeric enum value, so the view's image list must
                           // be ordered to match SocialMediaDataSourceType.
                           Checked = false,
                           Tag = account,
                           ImageIndex = (int)account.SocialMediaDataSourceType
                       };

            accountsView.AddAccountItem(item);
            // Checked is applied only after AddAccountItem, once the item belongs to the list
            // view, so any check handling on the view sees the change; the initializer keeps it
            // false until then.
            item.Checked = check;
        }

        /// <summary>
        /// Returns false for a null Tag. When the account is the sole authenticated Facebook
        /// account, Twitter account or Instagram account, it asks the user and returns true only on
        /// Yes. At most one branch can match, because WarnAccountAccess requires the account's own
        /// type.
        /// </summary>
        private bool AllowRemove(Account account)
        {
            if (account == null)
            {
                return false;
            }

            if (WarnAccountAccess(account, SocialMediaDataSourceType.FacebookAccount))
            {
                if (MessageBoxFactory.Show(Resources.LastAuthenticatedFacebookAccountMessage, Resources.LastAuthenticatedAccountTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }
            }
            else if (WarnAccountAccess(account, SocialMediaDataSourceType.TwitterAccount))
            {
                if (MessageBoxFactory.Show(Resources.LastAuthenticatedTwitterAccountMessage, Resources.LastAuthenticatedAccountTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }
            }
            else if (WarnAccountAccess(account, SocialMediaDataSourceType.Instagram))
            {
                if (MessageBoxFactory.Show(Resources.LastAuthenticatedInstagramAccountMessage, Resources.LastAuthenticatedAccountTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }
            }
            return true;
        }

        private void ShowWarning(SocialMediaDataSourceType type)
        {
            // Types other than the six listed fall through the switch and show nothing.
            switch (type)
            {
                case SocialMediaDataSourceType.TwitterAccount:
                    TryShowMessageBox(twitterAccountMessageBox);
                    break;
                case SocialMediaDataSourceType.TwitterList:
                    TryShowMessageBox(twitterListMessageBox);
                    break;
                case SocialMediaDataSourceType.FacebookAccount:
                    TryShowMessageBox(facebookAccountMessageBox);
                    break;
                case SocialMediaDataSourceType.FacebookPage:
                    TryShowMessageBox(facebookPageMessageBox);
                    break;
                case SocialMediaDataSourceType.Instagram:
                    TryShowMessageBox(instagramAccountMessageBox);
                    break;
                case SocialMediaDataSourceType.InstagramUser:
                    TryShowMessageBox(instagramUserAccountMessageBox);
                    break;
            }
        }

        private void TryShowMessageBox(MessageBoxOptionForm messageBox)
        {
            // A dialog whose ShouldShow is false is skipped silently.
            if (messageBox.ShouldShow)
            {
                messageBox.ShowDialog();
            }
        }

        private void UpdateDependentButtons()
        {
            AccountManager manager = applicationController.AccountManager;

            // Each flag is true when the manager reports at least one authenticated account of the
            // parent type; for example, removing the only authenticated Twitter account makes
            // AllowTwitterList false.
            accountsView.AllowFacebookPage = manager.GetAuthenticatedAccountsFor(SocialMediaDataSourceType.FacebookAccount).Count > 0;
            accountsView.AllowTwitterList = manager.GetAuthenticatedAccountsFor(SocialMediaDataSourceType.TwitterAccount).Count > 0;
            accountsView.AllowInstagramUser = manager.GetAuthenticatedAccountsFor(SocialMediaDataSourceType.Instagram).Count > 0;
        }

        /// <summary>
        /// Returns true only when the account is authenticated, is of accountType, and the manager
        /// lists no other authenticated account of that type. Example: with two authenticated
        /// Twitter accounts, the loop finds the other one and returns false, so no confirmation is
        /// asked.
        /// </summary>
        private bool WarnAccountAccess(Account account, SocialMediaDataSourceType accountType)
        {
            if (account.SocialMediaDataSourceType != accountType || !account.Authenticated)
            {
                return false;
            }

            foreach (Account acc in applicationController.AccountManager.GetAuthenticatedAccountsFor(accountType))
            {
                if (!acc.Equals(account))
                {
                    return false;
                }
            }

            // Also reached when the manager returns an empty list even though the account itself
            // reports Authenticated.
            return true;
        }
    }
}
