/*
 * Kinds of playback button, such as Load, Play, Cue and Stop.
 */
namespace Renlerix.Enterprise.SocialMedia.UserInterface.Playback {
  public enum PlaybackButtonType
  {
    Reload,
    Load,
    Play,
    Cue,
    Stop,
    ClearCanvas,
    PauseRelease
  }

}
