namespace Renlerix.Enterprise.SocialMedia.Objects {
  /// <summary>
  /// Defines types of actions that shortcuts can be bound to
  /// </summary>
  public enum ShortcutKeyActionType {
    /// <summary>
    /// Play button
    /// </summary>
    Play,
    /// <summary>
    /// Stop button
    /// </summary>
    Stop,
    /// <summary>
    /// Clear canvas button
    /// </summary>
    ClearCanvas,
    /// <summary>
    /// Pause/Release button
    /// </summary>
    PauseRelease,
    /// <summary>
    /// Automatic playback radio
    /// </summary>
    AutomaticPlayback,
    /// <summary>
    /// Manual playback radio
    /// </summary>
    ManualPlayback,
    /// <summary>
    /// Cue button
    /// </summary>
    Cue,
    /// <summary>
    /// Load button
    /// </summary>
    Load
  }
}
