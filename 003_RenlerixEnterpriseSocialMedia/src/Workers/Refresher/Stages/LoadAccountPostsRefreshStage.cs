/*
 * Loads a tab's saved state from disk through FileIo and feeds it into the tab's managers. The
 * order is blacklist, then input posts with their accounts, search tokens and lists, then output
 * posts. The blacklist is added and cleaned before FilterAndFindReplace sees the input posts. Any
 * collection that reads back as null is replaced by an empty list, so the managers always receive
 * a list. User lists are also registered with the application-wide AccountManager.
 */
using System.Collections.Generic;
using System.Linq;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Objects.Preservables;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class LoadAccountPostsRefreshStage : IRefreshStage
    {
        private readonly ApplicationController applicationController;
        private readonly TabController tabController;

        public LoadAccountPostsRefreshStage(ApplicationController applicationController,
                                            TabController tabController)
        {
            this.applicationController = applicationController;
            this.tabController = tabController;
        }

        public void Run(RefreshPageInfo info)
        {
            UserTab tab = info.UserTab;

            BlacklistPreservable blacklistWrapper = new BlacklistPreservable {UserTab = tab};
            // ReadObject fills the wrapper in place; the UserTab set beforehand tells it which
            // tab's data to read.
            applicationController.FileIo.ReadObject(blacklistWrapper);

            tabController.BlacklistManager.Add(tab, blacklistWrapper.Posts);
            tabController.BlacklistManager.Clean(info.UserTab);

            InputPostsPreservable postsWrapper = new InputPostsPreservable {UserTab = tab};
            applicationController.FileIo.ReadObject(postsWrapper);

            // Filtering runs on the wrapper before its accounts, tokens and lists are inserted.
            tabController.FilterAndFindReplace(postsWrapper);

            List<Account> accounts = postsWrapper.Accounts ?? new List<Account>();
            tabController.AccountManager.InsertAccountsReplacePosts(tab, accounts);
            tabController.SearchTokenManager.InsertTokensReplacePosts(tab, postsWrapper.SearchTokens ?? new List<SearchToken>());

            List<UserList> userLists = postsWrapper.UserLists ?? new List<UserList>();
            foreach (var v in userLists)
            {
                UserList list = v;
                if (list.HasParentAccount)
                {
                    // The parent is matched by account name among the accounts just loaded. A list
                    // whose parent is not among them keeps its stored token.
                    Account parentAccount = accounts.FirstOrDefault(account => account.Name.Equals(list.ParentAccount.Name));
                    if (parentAccount != null)
                    {
                        list.AccessToken = parentAccount.AccessToken;
                    }
                }
            }
            tabController.ListManager.InsertListsReplacePosts(tab, userLists);

            // The tab-level ListManager and the application-level AccountManager both receive the
            // same list objects.
            applicationController.AccountManager.InsertLists(userLists);

            OutputPostsPreservable outputPostsPreservable = new OutputPostsPreservable { UserTab = tab };
            applicationController.FileIo.ReadObject(outputPostsPreservable);
            tabController.PostsManager.InsertToOutput(tab, outputPostsPreservable.OutputPosts ?? new List<UserPost>());
        }
    }
}
