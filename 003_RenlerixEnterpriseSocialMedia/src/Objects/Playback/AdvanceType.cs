using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.SocialMedia.Objects.Playback {
  /// <summary>
  /// Names are kept for compatibility. See the note below.
  /// </summary>
  [TypeConverter(typeof(ResourceEnumConverter))]
  public enum AdvanceType {
    //BackwardsCompat naming - 'Automatically' means 'Continous', 'Manually' means 'Single'
    [ResourceName("AutomaticallyText")]
    Automatically,
    [ResourceName("ManuallyText")]
    Manually
  }
}
