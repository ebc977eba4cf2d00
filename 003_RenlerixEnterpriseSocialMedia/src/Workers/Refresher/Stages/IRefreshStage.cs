/*
 * One stage of a refresh, run against a RefreshPageInfo.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages {
  public interface IRefreshStage {
    void Run(RefreshPageInfo info);
  }
}
