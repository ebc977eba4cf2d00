/*
 * Checks DeviceManager persistence and startup. One manager saves a LyricDevice and a
 * GenericDevice to a settings file; a second manager built on the same file and type list loads
 * them back, connects them and lists them in its form. The second test starts a manager on a
 * missing file and expects it to create and save one device of the first listed type. Both tests
 * pump Windows messages while they wait.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIns;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using Xunit;

namespace Shout.Tests.Automation
{
    public class DeviceManagerTests
    {
        /// <summary>
        /// These are the types the manager may create and load. Order matters, because a startup
        /// with no devices uses the first one.
        /// </summary>
        private static readonly Type[] Types = { typeof(LyricDevice), typeof(GenericDevice) };

        [Fact]
        public void SavedDevicesLoadConnectAndShowInTheWindow()
        {
            var file = Path.GetTempFileName();
            // Deleting the temp file makes the manager start with no settings on disk.
            File.Delete(file);
            // There is one LyricStandIn server per saved device so each has its own port; the
            // GenericDevice connects to a LyricStandIn as well.
            using (var lyric = new LyricStandIn(0))
            using (var other = new LyricStandIn(0))
            {
                // This manager only writes the file; the manager built below reads it fresh.
                var saved = new DeviceManager(file, Types);
                var lyricDevice = new LyricDevice { Name = "Main Lyric", FrameBuffer = FrameBufferType.Fb3 };
                ((OutgoingNetworkConnection)lyricDevice.Connection).Port = lyric.Port;
                var genericDevice = new GenericDevice { Name = "Router", Terminator = "<ETX>", WaitForResponse = false };
                ((OutgoingNetworkConnection)genericDevice.Connection).Port = other.Port;
                saved.Devices.Add(lyricDevice);
                saved.Devices.Add(genericDevice);
                saved.SaveSettings();

                var manager = new DeviceManager(file, Types);
                var changed = 0;
                // The handler runs off the test thread, so the count is raised with Interlocked.
                manager.StatusChanged += device => Interlocked.Increment(ref changed);
                // Startup loads the file and begins connecting. Connecting finishes later, which
                // is why AllConnected is polled below.
                manager.Startup(false, false, false);

                var loaded = manager.Devices.ToList();
                Assert.Equal(new[] { "Main Lyric", "Router" }, loaded.Select(item => item.Name));
                // DeviceId survives the save, so the loaded device is the same device and not a
                // new one with the same name.
                Assert.Equal(lyricDevice.DeviceId, loaded[0].DeviceId);
                Assert.Equal(FrameBufferType.Fb3, ((LyricDevice)loaded[0]).FrameBuffer);
                Assert.Equal("<ETX>", ((GenericDevice)loaded[1]).Terminator);
                Assert.Equal(other.Port, ((OutgoingNetworkConnection)loaded[1].Connection).Port);

                // Status changes reach the window from the pool threads through Invoke, so messages are pumped.
                var end = DateTime.Now.AddSeconds(10);
                while (!manager.AllConnected && DateTime.Now < end)
                    Application.DoEvents();
                Assert.True(manager.AllConnected);
                Assert.True(changed > 0);

                var list = FindControls(manager.ManagerForm).OfType<ListViewEditor>().Single();
                // Each list row carries the device object itself as its Tag, in the manager's
                // order.
                Assert.Equal(loaded, list.Items.Cast<ListViewItem>().Select(item => item.Tag));
                // The form exists after Startup but is not shown.
                Assert.False(manager.IsFormVisible());

                // Devices are disconnected before the using blocks dispose their servers.
                foreach (var device in loaded)
                    device.Disconnect();
                manager.ManagerForm.Dispose();
            }
        }

        [Fact]
        public void StartupWithoutDevicesAddsOneOfTheFirstTypeAndSavesIt()
        {
            var file = Path.GetTempFileName();
            File.Delete(file);
            // GenericDevice is listed first, the reverse of Types, to show that the first type
            // decides.
            var manager = new DeviceManager(file, new[] { typeof(GenericDevice), typeof(LyricDevice) });
            manager.Startup(false, false, false);

            var device = Assert.IsType<GenericDevice>(manager.Devices.Single());
            // The added device is named after its Type.
            Assert.Equal(device.Type, device.Name);
            // The added device is saved at once, so the deleted file exists again.
            Assert.True(File.Exists(file));
            // Let the startup connection attempt finish before the window goes.
            var end = DateTime.Now.AddSeconds(10);
            while ((device.Status == StatusType.NotConnected || device.Status == StatusType.Connecting) && DateTime.Now < end)
                Application.DoEvents();
            // The startup attempt may or may not have connected, so Disconnect is called only when
            // it did.
            if (device.Connected)
                device.Disconnect();
            manager.ManagerForm.Dispose();
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each child before its descendants, so
        /// controls nested inside containers are found.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> FindControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in FindControls(child))
                    yield return grandChild;
            }
        }
    }
}
