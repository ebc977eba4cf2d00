/*
 * Process-wide singleton that passes a device's status change on to every user tab bound to that
 * device. Initialize must run before Instance is used, and later Initialize calls keep the first
 * controller.
 */
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.SocialMedia.Workers;
using Renlerix.Enterprise.SocialMedia.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.Playback
{
    public class DeviceStatusDispatcher
    {
        private readonly ApplicationController applicationController;
        private DeviceStatusDispatcher(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
        }

        public static DeviceStatusDispatcher Instance { get; private set; }

        public static void Initialize(ApplicationController applicationController)
        {
            if (Instance == null)
                Instance = new DeviceStatusDispatcher(applicationController);
        }

        public void Dispatch(Device device)
        {
            // While the connection is reconnecting, only a NotConnected status gets through, and
            // every other status is dropped.
            if (device.Connection.Reconnecting && device.Status != StatusType.NotConnected)
                return;
            
            foreach (var tab in applicationController.UserTabManager.Tabs)
            {
                UserTabPage tabPage = applicationController.UserTabManager.GetPage(tab);
                Device tabDevice = applicationController.TabController.DeviceManager.Get(tab);

                // Tabs are matched by Equals on the device, so several tabs that share one device
                // are each refreshed with UpdateDeviceStatus(false).
                if (device.Equals(tabDevice))
                    tabPage.Controller.UpdateDeviceStatus(false);
            }
        }
    }
}
