/*
 * Marks the page as updating, locks moving, pauses post watching, starts the progress bar with a
 * loading status and redraws the views.
 */
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class StartRefreshStage : IRefreshStage
    {
        public void Run(RefreshPageInfo info)
        {
            var page = info.UserTabPage;
            page.Updating = true;
            page.LockMove = true;
            page.PostsWatchEvents = false;
            page.UpdateStatus(Resources.LoadingTweets, Objects.ProgressBarAction.Start);
            page.RefreshViews(false);
        }
    }
}
