
/*
 * Refresh stage that passes the tab and page to PostSetter.SetAccountsLists on the application
 * controller.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class SetAccountsListsRefreshStage : IRefreshStage
    {
        private readonly ApplicationController _applicationController;

        public SetAccountsListsRefreshStage(ApplicationController applicationController)
        {
            _applicationController = applicationController;
        }

        public void Run(RefreshPageInfo info)
        {
            _applicationController.PostSetter.SetAccountsLists(info.UserTab, info.UserTabPage);
        }
    }
}
