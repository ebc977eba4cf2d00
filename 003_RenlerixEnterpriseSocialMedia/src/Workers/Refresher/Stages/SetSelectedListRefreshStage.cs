/*
 * Resolves info.SelectedList to the matching instance held by the tab's managers, so later stages
 * work on the managed object. Virtual filters (all posts, moderator, favorites) are left as they
 * are. Accounts, search tokens and lists are looked up with Equals in their own manager, and the
 * result is null when no match is found. With nothing selected, the page's current selection is
 * kept if it is still one of the tab's filters. Otherwise the selection is cleared and the page
 * selects index 0.
 */
using System.Collections.Generic;
using System.Linq;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class SetSelectedListRefreshStage : IRefreshStage
    {
        private readonly TabController tabController;

        public SetSelectedListRefreshStage(TabController tabController)
        {
            this.tabController = tabController;
        }

        public void Run(RefreshPageInfo info)
        {
            IFilterType selectedList = info.SelectedList;
            if (selectedList != null)
            {
                if (selectedList.Id.Equals(UserList.AllPostsId) || selectedList.Id.Equals(ModeratorMessages.ModMessagesId) || selectedList.Id.Equals(FavoriteMessages.FavoriteMessagesId))
                {
                    return;
                }

                if (selectedList.Id.Equals(Account.AccountId))
                {
                    // The lookup can return null, which later stages treat as no selection.
                    info.SelectedList = SearchForList(selectedList, tabController.AccountManager.Get(info.UserTab));
                    return;
                }

                if (selectedList.Id.Equals(SearchToken.SearchTokenId))
                {
                    info.SelectedList = SearchForList(selectedList, tabController.SearchTokenManager.Get(info.UserTab));
                    return;
                }

                info.SelectedList = SearchForList(selectedList, tabController.ListManager.Get(info.UserTab));
                return;
            }

            IFilterType pageList = info.UserTabPage.Controller.SelectedList();
            if (pageList != null)
            {
                // The Contains checks use IFilterType equality against the configured accounts,
                // the configured tokens and the managed lists.
                if (pageList.Id == ModeratorMessages.ModMessagesId
                    || pageList.Id == FavoriteMessages.FavoriteMessagesId
                    || info.UserTab.InputOptions.Accounts.Contains<IFilterType>(pageList)
                    || info.UserTab.InputOptions.SearchTokens.Contains<IFilterType>(pageList)
                    || tabController.ListManager.Get(info.UserTab).Contains<IFilterType>(pageList))
                {
                    info.SelectedList = pageList;
                    return;
                }
            }

            // The stored selection is cleared along with the page selection, so
            // SetPostsForListRefreshStage refreshes all filters.
            info.SelectedList = null;
            info.UserTabPage.Controller.SelectList(0);
        }

        private IFilterType SearchForList(IFilterType list, IEnumerable<IFilterType> candidates)
        {
            return candidates.FirstOrDefault(filter => filter.Equals(list));
        }
    }
}
