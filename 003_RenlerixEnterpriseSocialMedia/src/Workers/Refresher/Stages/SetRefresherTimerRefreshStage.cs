
/*
 * Creates a new RefresherTimer for the page controller using the tab's RefreshTime and AutoRefresh
 * options. It registers the timer under the tab in RefresherManager, then starts it.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class SetRefresherTimerRefreshStage : IRefreshStage
    {
        private readonly TabController _tabController;

        public SetRefresherTimerRefreshStage(TabController tabController)
        {
            _tabController = tabController;
        }

        public void Run(RefreshPageInfo info)
        {
            var tab = info.UserTab;

            RefresherTimer refresher = new RefresherTimer(info.UserTabPage.Controller)
            {
                RefreshTime = tab.GeneralOptions.RefreshTime,
                AutoRefresh = tab.GeneralOptions.AutoRefresh
            };

            _tabController.RefresherManager.Add(tab, refresher);

            refresher.Start();
        }
    }
}
