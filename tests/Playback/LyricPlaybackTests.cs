using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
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
                    // Later calls, including the worker's Execute, go to the instance the device
                    // manager holds for this id rather than the object built above.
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

                    // Manual advance: the next play takes the next post on air.
                    Assert.True(ShoutSession.WaitFor(page.CanPlay));
                    controller.StartPlayback();
                    // With manual advance the first play aired the first post and this one must
                    // air the second, so Aired must count two plays.
                    Assert.True(ShoutSession.WaitFor(() => Aired(lyric, "first post", "second post").Count == 2));

                    controller.CuePlayback();
                    Assert.True(sent(EraseSceneFromCanvasCommand.Format("7")));
                    controller.PauseRelease();
                    Assert.True(sent(PauseReleaseForSceneCommand.Format("7")));
                    controller.StopPlayback();
                    Assert.True(sent(StopMessageCommand.Format("7")));
                    controller.ClearCanvas();
                    Assert.True(sent(ClearCanvasCommand.Format()));

                    // The device manager has never been shown: a command that a worker sends
                    // reaches its log on the UI thread, so the worker waits while this thread
                    // pumps no messages, and the log holds the command once the window opens.
                    var worker = new Thread(() => device.Execute(ClearCanvasCommand.Format()));
                    worker.Start();
                    // A one-second join that times out shows that Execute is still blocked while
                    // this thread only waits.
                    Assert.False(worker.Join(1000));
                    // The worker is expected to finish once WaitFor is running on this thread.
                    Assert.True(ShoutSession.WaitFor(() => !worker.IsAlive));
                    ((ToolStripMenuItem)window.GetType().GetField("deviceManagerToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).PerformClick();
                    var log = ShoutSession.Find<ListView>(DeviceManager.Instance.ManagerForm, "commandListView");
                    Assert.True(ShoutSession.WaitFor(() => lyric.Commands.SequenceEqual(log.Items.Cast<ListViewItem>().Select(item => item.SubItems[2].Text).Where(text => text != string.Empty))));
                    Assert.True(ShoutSession.WaitFor(() => log.Items[log.Items.Count - 1].SubItems[3].Text == "*"));
                    DeviceManager.Instance.ManagerForm.Hide();
                    PlaybackSession.Disconnect(device);
                }
            }
        }

        /// <summary>
        /// File › Add tab with the Lyric device, a page scene and scene 7 typed on the playback
        /// page, then three posts taken on air one by one with the wizard's other defaults
        /// (preview before take: the first Play cues, each Play after takes the cued post).
        /// </summary>
        [Fact]
        public void WizardLyricPageTabKeepsItsSceneAndEachTakePutsTheNextPostOnAir()
        {
            using (var lyric = new LyricStandIn(0))
            {
                var device = new LyricDevice { Name = "Lyric" };
                using (var window = PlaybackSession.Start(LicenseType.Full, Tuple.Create((Device)device, lyric.Port)))
                {
                    // The tab is added through the wizard: the callback picks the page scene and
                    // types scene id 7 on the playback page.
                    var tab = TabsTests.AddTab(window, "Lyric page", playback =>
                    {
                        ShoutSession.Find<RadioButton>(playback, "pageRadioButton").Checked = true;
                        ShoutSession.Find<TextBox>(playback, "sceneIdBox").Text = "7";
                    });
                    Assert.Equal("7", tab.PlaybackOptions.SceneId);
                    var page = window.Controller.ApplicationController.UserTabManager.GetPage(tab);
                    var texts = new[] { "first post", "second post", "third post" };
                    PlaybackSession.AddPosts(window, page, texts);

                    page.Controller.LoadPlayback();
                    Assert.True(ShoutSession.WaitFor(page.CanPlay));
                    // The loop runs once more than there are posts, because the first play only
                    // cues. After play n, n posts are on air and post n is cued. For three posts,
                    // take 3 airs the third post and has nothing left to cue, so cued is null.
                    for (int take = 0; take <= texts.Length; take++)
                    {
                        page.Controller.StartPlayback();
                        var cued = take < texts.Length ? UpdateTemplateOrNodeCommand.Format("7", "Message", texts[take]) : null;
                        // Waiting for CanPlay as well keeps the next StartPlayback from arriving
                        // before the page accepts it.
                        Assert.True(ShoutSession.WaitFor(() => Aired(lyric, texts).Count == take && (cued == null || lyric.Commands.Contains(cued)) && page.CanPlay()));
                    }
                    // All three posts must have aired exactly once each, in the order they were
                    // added.
                    Assert.Equal(texts, Aired(lyric, texts));
                    PlaybackSession.Disconnect(device);
                }
            }
        }

        /// <summary>
        /// The post each play command put on air: the last of the texts written to the Message
        /// field before it.
        /// </summary>
        internal static List<string> Aired(LyricStandIn lyric, params string[] texts)
        {
            var aired = new List<string>();
            string message = null;
            foreach (var command in lyric.Commands)
            {
                // A command that writes one of the texts to scene 7's Message field makes that
                // text the current post; any other command leaves the current post as it was.
                message = texts.FirstOrDefault(text => command == UpdateTemplateOrNodeCommand.Format("7", "Message", text)) ?? message;
                // Each play command records the current post. So the commands [write first, play,
                // write second, play] give [first, second], and a play before any write records
                // null.
                if (command == PlaySpecificMessageCommand.Format("7")) aired.Add(message);
            }
            return aired;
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
                    // There is only one StartPlayback: automatic advance must write the second
                    // post on its own after the first one's time on air.
                    Assert.True(ShoutSession.WaitFor(() => lyric.Commands.Contains(second)));
                    // IndexOf finds first occurrences, so the first post's write must come before
                    // the second post's.
                    Assert.True(lyric.Commands.IndexOf(UpdateTemplateOrNodeCommand.Format("7", "Message", "first post")) < lyric.Commands.IndexOf(second));
                    // Two play commands for scene 7 show that the second post also went on air,
                    // not only into the field.
                    Assert.True(ShoutSession.WaitFor(() => lyric.Commands.Count(command => command == PlaySpecificMessageCommand.Format("7")) == 2));
                    page.Controller.StopPlayback();
                    Assert.True(ShoutSession.WaitFor(() => lyric.Commands.Contains(StopMessageCommand.Format("7"))));
                    PlaybackSession.Disconnect(device);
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
                    // Crawl posts go into the Crawl field with the spacer between them, as the
                    // assertions below check.
                    options.CrawlTextBox = "Crawl";
                    options.PostSpacer = " +++ ";
                    var page = PlaybackSession.AddTab(window, device, options, SceneType.Crawl, "first post", "second post");
                    page.Controller.LoadPlayback();
                    Assert.True(ShoutSession.WaitFor(page.CanPlay));
                    page.Controller.StartPlayback();

                    // Field keys are the scene id and the field name joined by a backslash; the
                    // test waits until the crawl text holds the second post.
                    Assert.True(ShoutSession.WaitFor(() => lyric.Fields.ContainsKey("7\\Crawl") && lyric.Fields["7\\Crawl"].Contains("second post")));
                    // Scene 7 is played exactly once: the second post reaches the crawl field
                    // without another play command.
                    Assert.Equal(new[] { "7" }, lyric.PlayedMessages);
                    Assert.Contains(" +++ ", lyric.Fields["7\\Crawl"]);
                    page.Controller.StopPlayback();
                    Assert.True(ShoutSession.WaitFor(() => lyric.Commands.Contains(StopMessageCommand.Format("7"))));
                    PlaybackSession.Disconnect(device);
                }
            }
        }
    }
}
