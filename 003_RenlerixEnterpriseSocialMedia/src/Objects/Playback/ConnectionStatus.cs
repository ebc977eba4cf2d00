/*
 * Connection lifecycle states, from not connected through connecting to error.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects.Playback {
  public enum ConnectionStatus {
    NotConnected,
    Connecting,
    Connected,
    Disconnecting,
    Disconnected,
    ConnectionError
  }
}
