/*
 * Checks that the rate-limit window shows, per account, the remaining request counts from service
 * replies: the test makes one timeline call and two searches, opens the window from the main menu
 * and reads its single grid row.
 */
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.RateLimitStatistics;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    public class RateLimitTests
    {
        // View › Refresh limits shows, for the signed-in account, the remaining requests
        // that the service sent with the timeline and search replies; lists have none yet.
        [Fact]
        public void RateLimitWindowShowsTheLimitsTheServiceSent()
        {
            using (var session = new ServiceSession())
            {
                var account = session.AddTwitterAccount("shoutdemo");
                var api = (TwitterApi)session.Api.GetApi(SocialMediaDataSourceType.TwitterAccount);
                api.GetPostsForAccount(account, 5, null);
                api.SearchFor("goal", 5, null);
                // The second search is why the expected search count sits one below the timeline
                // count.
                api.SearchFor("half time", 5, null);

                // Searches every top-level drop-down by item name; Single fails if the item is
                // missing or duplicated.
                session.Window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(item => item.DropDownItems.OfType<ToolStripItem>())
                       .Single(item => item.Name == "refreshLimitToolStripMenuItem").PerformClick();

                var view = Application.OpenForms.OfType<RateLimitStatisticsView>().Single();
                var row = ShoutSession.Find<DataGridView>(view).Rows.Cast<DataGridViewRow>().Single();
                // Cell order is account, timeline, search, lists; lists reads N/A since no list
                // request was made.
                Assert.Equal(new object[] { "shoutdemo", "179", "178", "N/A" }, row.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                view.Hide();
            }
        }
    }
}
