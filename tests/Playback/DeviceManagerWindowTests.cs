/*
 * Walks through the device manager window as a user would: it opens the window from the Tools
 * menu, adds a device through the editor dialog, turns off connecting on startup, connects and
 * checks the command log. Private controls are reached by reflection on their field names, so
 * renaming those fields breaks the test. A second manager reads the devices file the window wrote,
 * to check what was saved.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceStandIns;
using MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Automation.UserInterface;
using Renlerix.Enterprise.Automation.ChannelBox.Devices;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Devices.UserInterface;
using Renlerix.Enterprise.Automation.Lyric.Commands;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices.UserInterface;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using Shout.Tests.SocialMedia;
using Xunit;

namespace Shout.Tests.Playback
{
    public class DeviceManagerWindowTests
    {
        /// <summary>
        /// The menu items, buttons and text boxes the test clicks or fills are held in private
        /// instance fields of the forms.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void AddsALyricConnectsItAndLogsItsCommands()
        {
            // The lyric object listens on its own port and records the commands it receives.
            using (var lyric = new LyricStandIn(0))
            using (var window = PlaybackSession.Start(LicenseType.Full))
            {
                // Tools › Device manager.
                ((ToolStripMenuItem)window.GetType().GetField("deviceManagerToolStripMenuItem", Private).GetValue(window)).PerformClick();
                var form = DeviceManager.Instance.ManagerForm;
                Assert.True(form.Visible);
                var control = Controls(form).OfType<DeviceManagerControl>().Single();

                var addLyric = Controls(form).OfType<ToolStrip>().SelectMany(strip => strip.Items.OfType<ToolStripButton>()).Single(button => Equals(button.Tag, typeof(LyricDevice)));
                // WithDialog opens the editor through the click and runs the callback inside the
                // dialog; the test expects it to return 1.
                var added = ShoutSession.WithDialog<ObjectEditorForm<Device>>(addLyric.PerformClick, editor =>
                {
                    // The name of the device that the program made at its first start is refused, by name.
                    var lyricEditor = Controls(editor).OfType<LyricDeviceEditor>().Single();
                    var name = (TextBox)typeof(LyricDeviceEditor).GetField("nameTextBox", Private).GetValue(lyricEditor);
                    // The first OK with the name already taken must leave an error on the name box
                    // instead of closing the dialog.
                    name.Text = "Lyric";
                    editor.AcceptButton.PerformClick();
                    Assert.Equal("The name Lyric is already in use.", ((ErrorProvider)typeof(LyricDeviceEditor).GetField("errorProvider1", Private).GetValue(lyricEditor)).GetError(name));
                    name.Text = "Studio Lyric";
                    var network = Controls(editor).OfType<OutgoingNetworkConnectionEditor>().Single();
                    // The first text box in the connection editor is filled as the address and its
                    // one numeric box as the port.
                    Controls(network).OfType<TextBox>().First().Text = "127.0.0.1";
                    Controls(network).OfType<NumericUpDown>().Single().Value = lyric.Port;
                    editor.AcceptButton.PerformClick();
                });
                Assert.Equal(1, added);
                var device = (LyricDevice)DeviceManager.Instance.Devices.Last();
                // The connection's Properties text joins the address and the port with a colon.
                Assert.Equal("127.0.0.1:" + lyric.Port, device.Connection.Properties);

                // The list's context menu turns connecting on startup off; devices.xml keeps it for the next start.
                ((ToolStripMenuItem)typeof(DeviceManagerControl).GetField("connectOnStartupMenu", Private).GetValue(control)).PerformClick();
                // A separate manager reads the devices file, so the check sees what was written to
                // disk and not the window's objects.
                var next = new DeviceManager(FileIo.DevicesFileLocation, new[] { typeof(LyricDevice), typeof(ChannelBoxDevice) });
                next.ReadObject(FileIo.DevicesFileLocation.Replace('\\', '/'));
                Assert.False(next.GetDeviceFromId(device.DeviceId).ConnectOnStartup);

                // The editor of other devices refuses a name in use the same way.
                var generic = new GenericDeviceEditor { Object = new ChannelBoxDevice { Name = "ChannelBox" } };
                var genericName = (TextBox)typeof(GenericDeviceEditor).GetField("nameTextBox", Private).GetValue(generic);
                genericName.Text = "Studio Lyric";
                Assert.False(generic.ValidateObject());
                Assert.Equal("The name Studio Lyric is already in use.", ((ErrorProvider)typeof(GenericDeviceEditor).GetField("errorProvider", Private).GetValue(generic)).GetError(genericName));

                ((ToolStripButton)typeof(DeviceManagerControl).GetField("connectButton", Private).GetValue(control)).PerformClick();
                // Connecting completes asynchronously, so the test waits for Connected before it
                // sends a command.
                Assert.True(ShoutSession.WaitFor(() => device.Connected));
                Assert.Equal(CommandResult.Success, device.Execute(ClearCanvasCommand.Format()));

                var log = (ListView)typeof(DeviceManagerControl).GetField("commandListView", Private).GetValue(control);
                // The log row for the command has the command text in its third column and * in
                // its fourth.
                Assert.True(ShoutSession.WaitFor(() => log.Items.Cast<ListViewItem>().Any(item => item.SubItems[2].Text == ClearCanvasCommand.Format() && item.SubItems[3].Text == "*")));
                // The device must have received exactly that one command.
                Assert.Equal(new[] { ClearCanvasCommand.Format() }, lyric.Commands);
                PlaybackSession.Disconnect(device);
                form.Hide();
            }
        }

        /// <summary>
        /// Yields every descendant of parent depth first, each control before its children, so
        /// nested editors and tool strips are found wherever they sit.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in Controls(child))
                    yield return grandChild;
            }
        }
    }
}
