/*
 * When the tab's DirectToAir option is set, moves the tab's input posts straight into its output.
 * It works on a copy of the current output and writes it back with ReplaceOutputPosts at the end.
 * Posts that would exceed OutputThrottle are removed from their owner instead.
 */
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class DirectToAirRefreshStage : IRefreshStage
    {
        private readonly ApplicationController applicationController;
        private readonly TabController tabController;

        public DirectToAirRefreshStage(ApplicationController applicationController, TabController tabController)
        {
            this.applicationController = applicationController;
            this.tabController = tabController;
        }

        public void Run(RefreshPageInfo info)
        {
            UserTab tab = info.UserTab;
            if (!tab.GeneralOptions.DirectToAir)
            {
                return;
            }

            List<UserPost> inputPosts = applicationController.PostFetcher.GetAllPostsForInput(info.UserTabPage);
            {
                // Newest first, so the throttle keeps the most recent posts and drops the older
                // ones.
                inputPosts.Sort((a, b) => b.CreatedAt.CompareTo(a.CreatedAt));
            }
            UserTabPageController controller = info.UserTabPage.Controller;

            List<UserPost> currentOutputs = tabController.PostsManager.GetCopyOfOutput(tab);
            foreach (UserPost inputPost in inputPosts)
            {
                // With a throttle of 10, 8 existing outputs and 5 inputs, the two newest inputs
                // are added and the other three are removed.
                if (currentOutputs.Count >= tab.GeneralOptions.OutputThrottle)
                {
                    tabController.RemovePostFromOwner(tab, inputPost);
                    continue;
                }
                inputPost.Outputted = true;
                PostUrlRemover.TryRemoveUrls(inputPost, tab);
                // The insert position is the current output count, which appends the post after
                // those already queued.
                controller.CommandExecutorManager.StoreNewInsertCommand(inputPost, -1, currentOutputs.Count, string.Empty);
                currentOutputs.Add(inputPost);
            }

            tabController.PostsManager.ReplaceOutputPosts(tab, currentOutputs);
        }
    }
}
