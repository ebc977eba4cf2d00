/*
 * Which of moderator and playback a tab shows: both, moderator only, or playback only.
 */
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.SocialMedia.Objects {
  [TypeConverter(typeof(ResourceEnumConverter))]
  public enum TabLayout {
    ModeratorAndPlayback,
    ModeratorOnly,
    PlaybackOnly
  }
}
