
/*
 * Refresh stage that passes the tab and page to PostSetter.SetPostsForAllFilters on the
 * application controller.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class SetPostsForAllFiltersRefreshStage : IRefreshStage
    {
        private readonly ApplicationController _applicationController;

        public SetPostsForAllFiltersRefreshStage(ApplicationController applicationController)
        {
            _applicationController = applicationController;
        }

        public void Run(RefreshPageInfo info)
        {
            _applicationController.PostSetter.SetPostsForAllFilters(info.UserTab, info.UserTabPage);
        }
    }
}
