/*
 * Player states, with Undefined fixed at 0 and the later members numbered upward from 1.
 */
namespace Renlerix.Enterprise.SocialMedia.UserInterface {
  public enum WMPPlayState {
    Undefined = 0,
    Stopped,
    Paused,
    Playing,
    ScanForward,
    ScanReverse,
    Buffering,
    Waiting,
    MediaEnded,
    Transitioning,
    Ready,
    Reconnecting,
    Last
  }
}
