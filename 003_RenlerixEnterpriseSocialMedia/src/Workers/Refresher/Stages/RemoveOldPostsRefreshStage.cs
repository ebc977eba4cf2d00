/*
 * Trims a tab's input posts to the newest KeepLatestPosts, removing the rest from their owner.
 */
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class RemoveOldPostsRefreshStage : IRefreshStage
    {
        private readonly ApplicationController applicationController;
        private readonly TabController tabController;

        public RemoveOldPostsRefreshStage(ApplicationController applicationController, TabController tabController)
        {
            this.applicationController = applicationController;
            this.tabController = tabController;
        }

        public void Run(RefreshPageInfo info)
        {
            UserTab tab = info.UserTab;
            int numpostsToKeep = tab.GeneralOptions.KeepLatestPosts;
            List<UserPost> allPosts = applicationController.PostFetcher.GetAllPostsForInput(info.UserTabPage);

            allPosts.Sort((a, b) => b.CreatedAt.CompareTo(a.CreatedAt));

            // A count at or under the limit leaves everything in place.
            if (allPosts.Count <= numpostsToKeep)
            {
                return;
            }

            // This walks from the oldest end. With 12 posts and a limit of 10, indexes 11 and 10
            // are removed. The i >= 0 check stops a negative limit at index 0, which removes every
            // post.
            for (int i = allPosts.Count - 1; i >= numpostsToKeep && i >= 0; i--)
            {
                tabController.RemovePostFromOwner(tab, allPosts[i]);
            }
        }
    }
}
