/*
 * What to do with a progress bar: leave it as is, stop it or start it.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects {
  public enum ProgressBarAction {
    AsIs,
    Stop,
    Start
  }
}
