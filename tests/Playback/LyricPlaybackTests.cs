using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DeviceStandIns;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Commands;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Shout.Tests.SocialMedia;
using Xunit;

namespace Shout.Tests.Playback
{
    public class LyricPlaybackTests
    {
        [Fact]
        public void PostsLoadPlayCueStopAndClearOnTheLyric()
        {
            using (var lyric = new LyricStandIn(0))
            {
                var device = new LyricDevice { Name = "Lyric" };
                using (var window = PlaybackSession.Start(LicenseType.Full, Tuple.Create((Device)device, lyric.Port)))
                {
                    device = (LyricDevice)DeviceManager.Instance.GetDeviceFromId(device.DeviceId);
                    var options = PlaybackSession.Options("7", AdvanceType.Manually);
                    var page = PlaybackSession.AddTab(window, device, options, SceneType.Page, "first post", "second post");
                    var controller = page.Controller;
                    Func<string, bool> sent = command => ShoutSession.WaitFor(() => lyric.Commands.Contains(command));

                    controller.LoadPlayback();
                    Assert.True(ShoutSession.WaitFor(page.CanPlay));
                    controller.StartPlayback();
                    Assert.True(sent(PlaySpecificMessageCommand.Format("7")));
                    Assert.Equal("7", lyric.LoadedMessages[1]);
                    Assert.Contains(UpdateTemplateOrNodeCommand.Format("7", "Username", "user0"), lyric.Commands);
                    Assert.Contains(UpdateTemplateOrNodeCommand.Format("7", "Message", "first post"), lyric.Commands);

                    // Manual advance: the next play takes the next post.
                    Assert.True(ShoutSession.WaitFor(page.CanPlay));
                    controller.StartPlayback();
                    Assert.True(sent(UpdateTemplateOrNodeCommand.Format("7", "Message", "second post")));

                    controller.CuePlayback();
                    Assert.True(sent(EraseSceneFromCanvasCommand.Format("7")));
                    controller.PauseRelease();
                    Assert.True(sent(PauseReleaseForSceneCommand.Format("7")));
                    controller.StopPlayback();
                    Assert.True(sent(StopMessageCommand.Format("7")));
                    controller.ClearCanvas();
                    Assert.True(sent(ClearCanvasCommand.Format()));
                    device.Disconnect();
                }
            }
        }

        [Fact]
        public void AutomaticAdvanceMovesToTheNextPost()
        {
            using (var lyric = new LyricStandIn(0))
            {
                var device = new LyricDevice { Name = "Lyric" };
                using (var window = PlaybackSession.Start(LicenseType.Full, Tuple.Create((Device)device, lyric.Port)))
                {
                    device = (LyricDevice)DeviceManager.Instance.GetDeviceFromId(device.DeviceId);
                    var page = PlaybackSession.AddTab(window, device, PlaybackSession.Options("7", AdvanceType.Automatically), SceneType.Page, "first post", "second post");
                    page.Controller.LoadPlayback();
                    Assert.True(ShoutSession.WaitFor(page.CanPlay));
                    page.Controller.StartPlayback();

                    // One play: the second post follows the first after its time on air.
                    var second = UpdateTemplateOrNodeCommand.Format("7", "Message", "second post");
                    Assert.True(ShoutSession.WaitFor(() => lyric.Commands.Contains(second)));
                    Assert.True(lyric.Commands.IndexOf(UpdateTemplateOrNodeCommand.Format("7", "Message", "first post")) < lyric.Commands.IndexOf(second));
                    Assert.Equal(2, lyric.Commands.Count(command => command == PlaySpecificMessageCommand.Format("7")));
                    page.Controller.StopPlayback();
                    Assert.True(ShoutSession.WaitFor(() => lyric.Commands.Contains(StopMessageCommand.Format("7"))));
                    device.Disconnect();
                }
            }
        }

        [Fact]
        public void CrawlSendsTheNextPostWhenTheDeviceReachesItsEvent()
        {
            using (var lyric = new LyricStandIn(0))
            {
                var device = new LyricDevice { Name = "Lyric" };
                using (var window = PlaybackSession.Start(LicenseType.Full, Tuple.Create((Device)device, lyric.Port)))
                {
                    device = (LyricDevice)DeviceManager.Instance.GetDeviceFromId(device.DeviceId);
                    var options = PlaybackSession.Options("7", AdvanceType.Automatically);
                    options.CrawlTextBox = "Crawl";
                    options.PostSpacer = " +++ ";
                    var page = PlaybackSession.AddTab(window, device, options, SceneType.Crawl, "first post", "second post");
                    page.Controller.LoadPlayback();
                    Assert.True(ShoutSession.WaitFor(page.CanPlay));
                    page.Controller.StartPlayback();

                    Assert.True(ShoutSession.WaitFor(() => lyric.Fields.ContainsKey("7\\Crawl") && lyric.Fields["7\\Crawl"].Contains("second post")));
                    Assert.Equal(new[] { "7" }, lyric.PlayedMessages);
                    Assert.Contains(" +++ ", lyric.Fields["7\\Crawl"]);
                    page.Controller.StopPlayback();
                    Assert.True(ShoutSession.WaitFor(() => lyric.Commands.Contains(StopMessageCommand.Format("7"))));
                    device.Disconnect();
                }
            }
        }
    }
}
