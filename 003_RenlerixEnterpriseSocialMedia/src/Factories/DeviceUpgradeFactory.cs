using System;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.ChannelBox.Devices;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using MivaTro.Enterprise.Infrastructure.Extensions;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;

namespace Renlerix.Enterprise.SocialMedia.Factories {
  public static class DeviceUpgradeFactory {
    /// <summary>
    /// Maps the requested device type to a new device. Returns null for any type without a case
    /// here, such as QuaveZa. If a registered device already uses the same connection, that device is
    /// returned instead.
    /// </summary>
    public static Device CreateOrFetchDevice(DeviceInformation di) {
      Device device = null;
      switch (di.DeviceType) {
        case DeviceType.ChannelBox:
        device = new ChannelBoxDevice();
        break;
        case DeviceType.Lyric:
        device = new LyricDevice();
        break;
      }

      // Unhandled device types stop here, so no name or connection is built for them.
      if (device == null)
        return null;

      // Picks a unique name from the type plus a placeholder, so new devices get distinct numbered
      // names.
      device.Name = DeviceManager.Instance.Devices.GetUniqueName(device.Type + " {0}", item => item.Name);
      var connection = (
        new OutgoingNetworkConnection {
          Address = di.ConnectionInformation.Address,
          Port = di.ConnectionInformation.Port,
          Encoding = di.ConnectionInformation.Encoding,
          EnableOnStartup = di.ConnectOnStartup
        });
        device.Connection = connection;

      // The fresh device is returned only when no registered device matches this connection. It is
      // not added to the manager here.
      return DeviceManager.Instance.FindDeviceMatchingConnection(connection) ?? device;
    }
  }
}
