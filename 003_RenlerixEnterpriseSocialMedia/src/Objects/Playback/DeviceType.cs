using System.ComponentModel;
using Renlerix.Enterprise.Automation.ChannelBox.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.SocialMedia.Objects.Playback {
  /// <summary>
  /// QuaveZa has no resource name and is not built by the device factory.
  /// </summary>
  [TypeConverter(typeof(ResourceEnumConverter))]
  public enum DeviceType {
    [ResourceName("ChannelBoxText")]
    ChannelBox,
    [ResourceName("LyricText")]
    Lyric,
    QuaveZa
  }
}
