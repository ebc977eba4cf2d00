
/*
 * Refresh stage that hands the page and tab to TabController.FixOutputIntegrity, so output checks
 * run after posts have been set.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class FixOutputIntegrityRefreshStage : IRefreshStage
    {
        private readonly TabController tabController;

        public FixOutputIntegrityRefreshStage(TabController tabController)
        {
            this.tabController = tabController;
        }

        public void Run(RefreshPageInfo info)
        {
            tabController.FixOutputIntegrity(info.UserTabPage, info.UserTab);
        }
    }
}
