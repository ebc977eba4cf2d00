/*
 * Runs a device's connect or disconnect procedure on a separate named thread made by
 * ThreadFactory, so the caller does not wait for it. An instance starts at most one thread,
 * because the field is never cleared.
 */
using System.Threading;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.SocialMedia.Factories;

namespace Renlerix.Enterprise.SocialMedia.Playback
{
    public class ConnectionThread
    {
        private const string NameFormat = "Connection Thread -- {0}";
        private readonly Device device;
        private Thread thread;

        public ConnectionThread(Device device)
        {
            this.device = device;
        }

        public void Connect()
        {
            StartProcedure(device.Connect);
        }

        public void Disconnect()
        {
            StartProcedure(device.Disconnect);
        }

        private void StartProcedure(ThreadStart procedure)
        {
            if (thread != null)
                return;

            // The thread name comes from the delegate's method name, e.g. "Connection Thread --
            // Connect" for device.Connect.
            thread = ThreadFactory.Create(procedure, string.Format(NameFormat, procedure.Method.Name), true);
            thread.Start();
        }
    }
}
