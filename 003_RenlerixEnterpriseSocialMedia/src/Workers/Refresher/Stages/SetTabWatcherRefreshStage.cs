/*
 * Points the page's watcher at the tab's working directory, using the username as the filter, and
 * turns watching on.
 */
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class SetTabWatcherRefreshStage : IRefreshStage
    {
        public void Run(RefreshPageInfo info)
        {
            var page = info.UserTabPage;
            page.WatcherFilter = info.UserTab.GeneralOptions.Username;
            page.WatcherPath = info.UserTab.GeneralOptions.WorkingDirectory;
            page.WatchEvents = true;
        }
    }
}
