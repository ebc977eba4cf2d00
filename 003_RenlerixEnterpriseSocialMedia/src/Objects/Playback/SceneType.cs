/*
 * Scene kinds for playback: crawl, page, hard cut, or Tab0HasOwnSchedule.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects.Playback {
  public enum SceneType {
    Crawl,
    Page,
    HardCut,
    Tab0HasOwnSchedule
  }
}
