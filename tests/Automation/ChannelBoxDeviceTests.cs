/*
 * Drives a ChannelBoxDevice against a ChannelBoxStandIn that serves a scene file written here, and
 * walks one scene through load, play, update and stop. Each step is checked twice: by the device's
 * result or state reply, and by the control values the server recorded.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DeviceStandIns;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.Enterprise.Automation.ChannelBox.Commands;
using Renlerix.Enterprise.Automation.ChannelBox.Devices;
using Renlerix.Enterprise.Automation.Devices;
using Xunit;

namespace Shout.Tests.Automation
{
    public class ChannelBoxDeviceTests
    {
        [Fact]
        public void ScenesLoadPlayUpdateAndStop()
        {
            // GetTempFileName creates an empty file, which is then overwritten with the two-scene
            // list so the server has scenes to report, in this order.
            var file = Path.GetTempFileName();
            using (var stream = File.Create(file))
                stream.WriteObject(new List<Scene> { new Scene { Name = "Lower Third" }, new Scene { Name = "Crawl" } }, "Scenes");

            // The test connects to channelBox.Port, not to the 0 passed here.
            using (var channelBox = new ChannelBoxStandIn(0, file))
            {
                var device = AutomationTestHelper.Connect(new ChannelBoxDevice { Name = "ChannelBox" }, channelBox.Port);
                // The scene list is available as soon as Connect returns, and it keeps the file's
                // order.
                Assert.Equal(new[] { "Lower Third", "Crawl" }, device.Scenes.Select(scene => scene.Name));

                // A name that is not in the file gives SceneDoesNotExist rather than a link
                // failure.
                Assert.Equal(CommandResult.SceneDoesNotExist, device.Execute(LoadCommand.Format("Missing")));
                Assert.Equal(CommandResult.Success, device.Execute(LoadCommand.Format("Crawl")));
                Assert.Equal("Loading", device.GetResponse(SceneStateCommand.Format("Crawl")));
                // Loading is reported straight after the load command. Sleeping for
                // channelBox.LoadTime lets the load finish; a shorter wait would still read
                // Loading.
                Thread.Sleep(channelBox.LoadTime);
                Assert.Equal("Loaded", device.GetResponse(SceneStateCommand.Format("Crawl")));
                Assert.Equal(CommandResult.Success, device.Execute(PlayCommand.Format("Crawl")));
                Assert.Equal("Playing", device.GetResponse(SceneStateCommand.Format("Crawl")));

                // The asserts below expect one level of backslash escaping to be removed before
                // each brace and CRLF to become LF. The empty value checks that an empty field is
                // still stored.
                var fields = new Dictionary<string, string> { { "Text 1", "a \\\\{b\\\\}\r\nc" }, { "Text 2", string.Empty } };
                Assert.Equal(CommandResult.Success, device.Execute(UpdateMultipleControlsCommand.Format("Crawl", fields)));
                Assert.Equal(CommandResult.Success, device.Execute(UpdateSingleControlCommand.Format("Crawl", "B Text", "1")));
                // Controls are keyed as scene name, backslash, control name.
                Assert.Equal("a {b}\nc", channelBox.Controls["Crawl\\Text 1"]);
                Assert.Equal(string.Empty, channelBox.Controls["Crawl\\Text 2"]);
                Assert.Equal("1", channelBox.Controls["Crawl\\B Text"]);

                Assert.Equal(CommandResult.Success, device.Execute(StopCommand.Format("Crawl")));
                // Right after stop the scene reports Stopping. Lower Third was never loaded, so it
                // reads NonExistent even though it is in the scene list.
                Assert.Equal("Stopping", device.GetResponse(SceneStateCommand.Format("Crawl")));
                Assert.Equal("NonExistent", device.GetResponse(SceneStateCommand.Format("Lower Third")));
                device.Disconnect();
            }
        }
    }
}
