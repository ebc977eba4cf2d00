
/*
 * Refresh stage that scrolls the air item into view, but only when the tab's FollowItems playback
 * option is on.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class EnsureItemVisibilityRefreshStage : IRefreshStage
    {
        public void Run(RefreshPageInfo info)
        {
            if (info.UserTab.PlaybackOptions.FollowItems)
            {
                info.UserTabPage.EnsureAirItemVisibility();
            }
        }
    }
}
