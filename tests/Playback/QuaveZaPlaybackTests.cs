using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DeviceStandIns;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.Playback.QuaveZa;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions;
using Shout.Tests.SocialMedia;
using Xunit;

namespace Shout.Tests.Playback
{
    public class QuaveZaPlaybackTests
    {
        [Fact]
        public void TabPostsAreWrittenIntoTheSlotsAndSaved()
        {
            using (var quaveZa = new QuaveZaStandIn(0))
            using (var window = PlaybackSession.Start(LicenseType.QuaveZa))
            {
                var options = new QuaveZaOptions
                {
                    ConnectionInformation = new ConnectionInformation { Address = "127.0.0.1", Port = quaveZa.Port, Encoding = Encoding.UTF8 },
                    NumberOfSlots = 3,
                    SlotsInfo = new List<SlotInfo> { new SlotInfo { Start = 10, Format = "<username>: <message>" }, new SlotInfo { Start = 20, Format = "<realname>" } }
                };
                var device = new QuaveZaDevice(options.ConnectionInformation);
                var page = PlaybackSession.AddTab(window, device, new PlaybackOptions(), SceneType.Page, options, "first post", "second post");

                page.Controller.LoadPlayback();
                Assert.True(ShoutSession.WaitFor(() => quaveZa.Commands.Contains(@"\PH\0\\")));
                // Each post fills the next slot of each range using that range's format. With two
                // posts and three slots, the third slot of each range is written empty, so 12 and
                // 22 hold empty strings.
                var expected = new Dictionary<int, string>
                {
                    { 10, "user0: first post" }, { 11, "user1: second post" }, { 12, string.Empty },
                    { 20, "User 0" }, { 21, "User 1" }, { 22, string.Empty }
                };
                Assert.Equal(expected, quaveZa.SavedSlots);
                Assert.Equal(@"\PH\1\\", quaveZa.Commands[0]);
                Assert.False(quaveZa.Paused);
                // The device is left disconnected, and the next load connects again.
                Assert.True(ShoutSession.WaitFor(() => !device.Connected));
                page.Controller.LoadPlayback();
                Assert.True(ShoutSession.WaitFor(() => quaveZa.Commands.Count(command => command == @"\PH\0\\") == 2));
                // The load ends by disconnecting and enabling its button again.
                var button = (ToolStripItem)typeof(UserTabPage).GetField("quaveZaButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                Assert.True(ShoutSession.WaitFor(() => button.Enabled));
            }
        }
    }
}
