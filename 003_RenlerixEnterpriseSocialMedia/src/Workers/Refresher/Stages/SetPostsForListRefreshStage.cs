/*
 * Fetches posts for the selected filter, choosing the PostSetter call from the filter's Id, with
 * the tab's NumberPosts as the count. In offline mode it does nothing. Moderator and favorite
 * messages are skipped. Account and search token Ids get their own calls, and any other Id is
 * treated as a user list. With no selection, or the all-posts list, every filter is refreshed
 * instead.
 */
using System;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class SetPostsForListRefreshStage : IRefreshStage
    {
        private readonly ApplicationController applicationController;

        public SetPostsForListRefreshStage(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
        }

        public void Run(RefreshPageInfo info)
        {
            if (applicationController.OfflineMode)
            {
                return;
            }

            IFilterType selectedList = info.SelectedList;
            if (selectedList != null && !selectedList.Id.Equals(UserList.AllPostsId))
            {
                if (selectedList.Id.Equals(ModeratorMessages.ModMessagesId) || selectedList.Id.Equals(FavoriteMessages.FavoriteMessagesId))
                {
                    return;
                }

                if (selectedList.Id.Equals(Account.AccountId))
                {
                    applicationController.PostSetter.SetPostsForAccount(selectedList as Account, info.UserTab.GeneralOptions.NumberPosts, info.UserTabPage);
                    return;
                }

                if (selectedList.Id.Equals(SearchToken.SearchTokenId))
                {
                    applicationController.PostSetter.SetPostsForSearchToken(selectedList as SearchToken, info.UserTab.GeneralOptions.NumberPosts, info.UserTabPage);
                    return;
                }

                // Any Id not matched above goes here; "as" gives null if the filter is not a
                // UserList.
                applicationController.PostSetter.SetPostsForList(selectedList as UserList, info.UserTab.GeneralOptions.NumberPosts, info.UserTabPage);
                return;
            }

            // Only the Partial sequence lacks a separate accounts-lists stage, so this stage does
            // that work itself for that case.
            if (info.RefreshSequenceType == RefreshSequenceType.Partial)
            {
                applicationController.PostSetter.SetAccountsLists(info.UserTab, info.UserTabPage);
            }
            applicationController.PostSetter.SetPostsForAllFilters(info.UserTab, info.UserTabPage);
        }
    }
}
