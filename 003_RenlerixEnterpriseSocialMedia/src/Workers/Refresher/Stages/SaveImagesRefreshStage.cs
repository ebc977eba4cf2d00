/*
 * Clears the LockMove flag that StartRefreshStage set. It makes sure the tab's output image folder
 * exists, then saves the tab's images through TabController, passing true.
 */
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers.Io;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class SaveImagesRefreshStage : IRefreshStage
    {
        private readonly TabController tabController;

        public SaveImagesRefreshStage(TabController tabController)
        {
            this.tabController = tabController;
        }

        public void Run(RefreshPageInfo info)
        {
            var tab = info.UserTab;
            var outputOptions = tab.OutputOptions;
            var page = info.UserTabPage;
            page.LockMove = false;
            FileIo.TryCreatePath(outputOptions.OutputImageLocation);
            tabController.SaveImages(tab, page, true);
        }
    }
}
