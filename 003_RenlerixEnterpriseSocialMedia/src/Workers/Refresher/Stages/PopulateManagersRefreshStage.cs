/*
 * Fills the tab's account, list and search token managers from the tab's input options. It inserts
 * clones rather than the option objects themselves. Each account's lists come from the application
 * AccountManager. When online, it then removes manager entries that no longer match the configured
 * options. In offline mode nothing is removed, so entries loaded from disk remain.
 */
using System.Collections.Generic;
using System.Linq;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class PopulateManagersRefreshStage : IRefreshStage
    {
        private readonly ApplicationController applicationController;
        private readonly TabController tabController;

        public PopulateManagersRefreshStage(ApplicationController applicationController, TabController tabController)
        {
            this.applicationController = applicationController;
            this.tabController = tabController;
        }

        public void Run(RefreshPageInfo info)
        {
            UserTab tab = info.UserTab;

            tabController.AccountManager.InsertNewAccounts(tab, tab.InputOptions.Accounts.Select(a => a.Clone() as Account));
            foreach (var v in tab.InputOptions.Accounts)
            {
                // One InsertNewLists call is made per configured account, with clones of that
                // account's lists.
                tabController.ListManager.InsertNewLists(tab, applicationController.AccountManager.Get(v).Select(l => l.Clone() as UserList));
            }
            tabController.SearchTokenManager.InsertNewTokens(tab, tab.InputOptions.SearchTokens.Select(s => s.Clone() as SearchToken));

            if (!applicationController.OfflineMode)
            {
                RemoveExcessFilters(tab);
            }

        }

        /// <summary>
        /// Each manager's RemoveExtra gets the set to keep: the configured accounts, every list of
        /// those accounts, and the configured search tokens.
        /// </summary>
        private void RemoveExcessFilters(UserTab tab)
        {
            tabController.AccountManager.RemoveExtra(tab, tab.InputOptions.Accounts.ToList());
            var lists = new List<UserList>();
            foreach (var account in tab.InputOptions.Accounts)
            {
                lists.AddRange(applicationController.AccountManager.Get(account));
            }
            tabController.ListManager.RemoveExtra(tab, lists.ToList());
            tabController.SearchTokenManager.RemoveExtra(tab, tab.InputOptions.SearchTokens.ToList());
        }
    }
}
