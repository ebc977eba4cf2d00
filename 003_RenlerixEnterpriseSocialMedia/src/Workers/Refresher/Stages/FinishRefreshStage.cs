/*
 * Closes a refresh by undoing the flags StartRefreshStage set. It redraws the views, stops the
 * progress bar with an "account refreshed" status, re-enables post watching, clears Updating and
 * writes all posts.
 */
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class FinishRefreshStage : IRefreshStage
    {
        public void Run(RefreshPageInfo info)
        {
            var page = info.UserTabPage;
            page.RefreshViews(false);
            page.UpdateStatus(string.Format(Resources.AccountRefreshed, info.UserTab.GeneralOptions.Username), Objects.ProgressBarAction.Stop);
            page.PostsWatchEvents = true;
            page.Updating = false;
            page.Controller.WriteAllPosts();
        }
    }
}
