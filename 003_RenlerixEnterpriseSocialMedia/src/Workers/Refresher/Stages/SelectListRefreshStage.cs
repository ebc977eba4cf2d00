
/*
 * Selects info.SelectedList on the page, or the first entry (index 0) when no list is selected.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages
{
    public class SelectListRefreshStage : IRefreshStage
    {
        public void Run(RefreshPageInfo info)
        {
            if (info.SelectedList == null)
            {
                info.UserTabPage.Controller.SelectList(0);
            }
            else
            {
                info.UserTabPage.Controller.SelectList(info.SelectedList);
            }
        }
    }
}
