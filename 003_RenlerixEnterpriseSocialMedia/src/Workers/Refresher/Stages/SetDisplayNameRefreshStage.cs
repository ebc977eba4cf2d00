
/*
 * Refresh stage that sets the page's display name to the tab's configured username.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class SetDisplayNameRefreshStage : IRefreshStage
    {
        public void Run(RefreshPageInfo info)
        {
            info.UserTabPage.Controller.SetDisplayName(info.UserTab.GeneralOptions.Username);
        }
    }
}
