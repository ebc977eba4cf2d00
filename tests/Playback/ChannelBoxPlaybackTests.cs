/*
 * Plays social media posts through a device controller against the channelBox object, which
 * listens on a port and records the commands, control values and scene states it receives. Each
 * test writes a scene list file for it, starts a playback session with the device connected to its
 * port, adds a page of posts and drives the controller. The device answers asynchronously, so
 * every check waits on the recorded state. The second test makes loading take a minute so that a
 * stop arrives in the middle of a load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DeviceStandIns;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.Enterprise.Automation.ChannelBox.Commands;
using Renlerix.Enterprise.Automation.ChannelBox.Devices;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Shout.Tests.SocialMedia;
using Xunit;

namespace Shout.Tests.Playback
{
    public class ChannelBoxPlaybackTests
    {
        [Fact]
        public void PostsLoadPlayStopAndClearInTheSceneControls()
        {
            // The scene list file names the one scene, Lower Third, that the device offers, and
            // its path goes to the channelBox constructor.
            var file = Path.GetTempFileName();
            using (var stream = File.Create(file))
                stream.WriteObject(new List<Scene> { new Scene { Name = "Lower Third" } }, "Scenes");

            // Zero load and stop times make the device answer at once, so state changes follow the
            // commands without delay.
            using (var channelBox = new ChannelBoxStandIn(0, file) { LoadTime = TimeSpan.Zero, StopTime = TimeSpan.Zero })
            {
                var device = new ChannelBoxDevice { Name = "ChannelBox" };
                using (var window = PlaybackSession.Start(LicenseType.Full, Tuple.Create((Device)device, channelBox.Port)))
                {
                    // The device registered by the session is looked up by id and used from here
                    // on, instead of the object made above.
                    device = (ChannelBoxDevice)DeviceManager.Instance.GetDeviceFromId(device.DeviceId);
                    var options = PlaybackSession.Options("Lower Third", AdvanceType.Manually);
                    // After playing, the control named by PlayAction is expected to hold 1, as
                    // checked below.
                    options.PlayAction = "B Text";
                    var page = PlaybackSession.AddTab(window, device, options, SceneType.Page, "first post", "second post");
                    var controller = page.Controller;
                    // Waits until the named control of the Lower Third scene holds the given text;
                    // control keys are the scene name, a backslash and the control name.
                    Func<string, string, bool> shows = (control, text) =>
                        ShoutSession.WaitFor(() => channelBox.Controls.ContainsKey("Lower Third\\" + control) && channelBox.Controls["Lower Third\\" + control] == text);

                    controller.LoadPlayback();
                    // Playing is tried only once the scene is loaded and the page reports that it
                    // can play.
                    Assert.True(ShoutSession.WaitFor(() => channelBox.GetState("Lower Third") == "Loaded" && page.CanPlay()));
                    controller.StartPlayback();
                    Assert.True(shows("Message", "first post"));
                    Assert.True(shows("Username", "user0"));
                    Assert.True(ShoutSession.WaitFor(() => channelBox.GetState("Lower Third") == "Playing"));
                    Assert.True(shows("B Text", "1"));

                    // Manual advance: the next play takes the next post.
                    Assert.True(ShoutSession.WaitFor(page.CanPlay));
                    controller.StartPlayback();
                    Assert.True(shows("Message", "second post"));

                    controller.StopPlayback();
                    // The stop is confirmed by the command the device received, formatted by
                    // StopCommand for the scene.
                    Assert.True(ShoutSession.WaitFor(() => channelBox.Commands.Contains(StopCommand.Format("Lower Third"))));
                    controller.ClearCanvas();
                    // Clearing the canvas leaves the message control empty.
                    Assert.True(shows("Message", string.Empty));
                    // The device is disconnected before the window and the channelBox object are
                    // disposed.
                    PlaybackSession.Disconnect(device);
                }
            }
        }

        [Fact]
        public void ReloadAfterAStopDuringALoadLoadsAgain()
        {
            var file = Path.GetTempFileName();
            using (var stream = File.Create(file))
                stream.WriteObject(new List<Scene> { new Scene { Name = "Lower Third" } }, "Scenes");

            // A one-minute load time keeps the scene loading, so the stop below arrives while the
            // load is still pending.
            using (var channelBox = new ChannelBoxStandIn(0, file) { LoadTime = TimeSpan.FromMinutes(1), StopTime = TimeSpan.Zero })
            {
                var device = new ChannelBoxDevice { Name = "ChannelBox" };
                using (var window = PlaybackSession.Start(LicenseType.Full, Tuple.Create((Device)device, channelBox.Port)))
                {
                    device = (ChannelBoxDevice)DeviceManager.Instance.GetDeviceFromId(device.DeviceId);
                    var page = PlaybackSession.AddTab(window, device, PlaybackSession.Options("Lower Third", AdvanceType.Manually), SceneType.Page, "first post");
                    var controller = page.Controller;
                    // Counts the load commands for the scene; ToList copies the recorded commands
                    // before they are counted.
                    Func<int> loads = () => channelBox.Commands.ToList().Count(command => command == LoadCommand.Format("Lower Third"));

                    controller.LoadPlayback();
                    Assert.True(ShoutSession.WaitFor(() => loads() == 1));
                    controller.StopPlayback();
                    Assert.True(ShoutSession.WaitFor(() => channelBox.Commands.Contains(StopCommand.Format("Lower Third"))));

                    // The Reload button loads again through the same controller.
                    controller.ReloadPlayback();
                    // A second load command shows that the reload was sent even though the first
                    // load never finished.
                    Assert.True(ShoutSession.WaitFor(() => loads() == 2));
                    controller.StopPlayback();
                    PlaybackSession.Disconnect(device);
                }
            }
        }
    }
}
