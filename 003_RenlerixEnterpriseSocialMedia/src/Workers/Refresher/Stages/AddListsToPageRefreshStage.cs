
/*
 * Refresh stage that has the page controller add the tab's lists to the page.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class AddListsToPageRefreshStage : IRefreshStage
    {
        public void Run(RefreshPageInfo info)
        {
            info.UserTabPage.Controller.AddListsToPage();
        }
    }
}
