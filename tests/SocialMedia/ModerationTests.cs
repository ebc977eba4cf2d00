using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Commands;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.EditPosts;
using Renlerix.Enterprise.SocialMedia.Workers;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using SocialServices;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// Moderation through the tab's controller, as the tab's buttons, menus and drags call it.
    /// </summary>
    public class ModerationTests
    {
        private static ListViewItem Output(ApplicationController app, UserTabPage page, string text)
        {
            return page.GetOutputItemForPost(TabMaker.Output(app, page).First(p => p.Text == text));
        }

        /// <summary>
        /// The part of the control on screen that the panels around it leave in view.
        /// </summary>
        private static Rectangle InView(Control control)
        {
            var shown = control.RectangleToScreen(control.ClientRectangle);
            for (var parent = control.Parent; parent != null; parent = parent.Parent)
                shown.Intersect(parent.RectangleToScreen(parent.ClientRectangle));
            return shown;
        }

        /// <summary>
        /// Both post lists have room for posts in view; the tool strips above them are drawn in
        /// their panels' colour, where their black text can be read, and each item on a strip has
        /// a place of its own.
        /// </summary>
        private static void AssertListsAndStripsCanBeRead(UserTabPage page)
        {
            Assert.All(new[] { "inputView", "outputView" }, n => Assert.True(InView(ShoutSession.Find<ListView>(page.Tab, n)).Height > 100));
            foreach (var strip in new[] { "inputToolStrip", "outputToolStrip" }.Select(n => ShoutSession.Find<ToolStrip>(page.Tab, n)))
            {
                using (var drawn = new Bitmap(strip.Width, strip.Height))
                {
                    strip.DrawToBitmap(drawn, new Rectangle(Point.Empty, strip.Size));
                    Assert.True(Enumerable.Range(0, strip.Width).Count(x => drawn.GetPixel(x, strip.Height / 2).ToArgb() == strip.Parent.BackColor.ToArgb()) > strip.Width / 2);
                }
                var placed = strip.Items.Cast<ToolStripItem>().Where(i => i.Placement == ToolStripItemPlacement.Main && i.Available).ToList();
                Assert.All(placed, i => Assert.Single(placed, o => o.Bounds.IntersectsWith(i.Bounds)));
            }
        }

        /// <summary>
        /// What the screen shows in this rectangle.
        /// </summary>
        private static Bitmap FromScreen(Rectangle shown)
        {
            var screen = new Bitmap(shown.Width, shown.Height);
            using (var graphics = Graphics.FromImage(screen))
            {
                graphics.CopyFromScreen(shown.Location, Point.Empty, shown.Size);
            }
            return screen;
        }

        /// <summary>
        /// Each row of the input list, read back from the screen, shows its post's user line and
        /// text: the first column's two bands within the row's bounds hold dark pixels. The
        /// window is moved to the screen's corner, where the list is on screen, and the screen is
        /// read until the closed dialog is gone and the list has painted.
        /// </summary>
        private static void AssertRowsDrawn(UserTabPage page)
        {
            var list = ShoutSession.Find<ListView>(page.Tab, "inputView");
            list.FindForm().Location = Point.Empty;
            page.ClearInputSelection();
            Assert.True(ShoutSession.WaitFor(() =>
            {
                using (var screen = FromScreen(list.RectangleToScreen(list.ClientRectangle)))
                {
                    Func<Rectangle, int, int, bool> dark = (row, top, bottom) => Enumerable.Range(row.Y + top, bottom - top)
                        .Any(y => Enumerable.Range(row.X + 40, list.Columns[0].Width - 40).Any(x => screen.GetPixel(x, y).GetBrightness() < 0.5f));
                    return list.Items.Cast<ListViewItem>().All(i => dark(i.Bounds, 1, 16) && dark(i.Bounds, 17, i.Bounds.Height - 2));
                }
            }, 5000));
        }

        /// <summary>
        /// The first input row's first column past the avatar, read back from the screen: the
        /// pixels of its header line, then those below it, where the post's text is drawn.
        /// </summary>
        private static int[][] ReadFirstRow(ListView list, int headerHeight)
        {
            var row = list.RectangleToScreen(list.Items[0].Bounds);
            int width = list.Columns[0].Width - 40;
            using (var screen = FromScreen(new Rectangle(row.X + 40, row.Y, width, row.Height)))
            {
                Func<int, int, int[]> band = (top, bottom) => Enumerable.Range(top, bottom - top)
                    .SelectMany(y => Enumerable.Range(0, width).Select(x => screen.GetPixel(x, y).ToArgb())).ToArray();
                return new[] { band(1, headerHeight + 1), band(headerHeight + 1, row.Height - 2) };
            }
        }

        // Approve, reorder, move back, delete (blacklisted), blacklist a user, favourite; the next
        // refresh brings back none of the removed posts. The tab lays its lists out side by side
        // in the moderator-only layout, at the window's first size, with room for a post in each.
        [Fact]
        public void ModerationActionsHoldThroughRefresh()
        {
            using (var services = TabMaker.StartServices())
            using (var window = ShoutSession.Start())
            {
                var texts = new[] { "one", "two", "three", "four" };
                for (int i = 0; i < texts.Length; i++)
                {
                    services.Add(new Post { Service = "rss", Account = "news", Id = (i + 1).ToString(), Text = texts[i], Created = DateTime.UtcNow.AddMinutes(i) });
                }
                var app = window.Controller.ApplicationController;
                window.Controller.GlobalOptions.Playback.TabLayout = TabLayout.ModeratorOnly;
                window.Show();
                var page = TabMaker.AddTab(window, "Moderate", TabMaker.AddRssAccount(app, "News", "http://feeds.example.com/news.rss"));
                var controller = page.Controller;
                AssertListsAndStripsCanBeRead(page);

                TabMaker.Settle(page, () => controller.MoveToOutput(new[] { TabMaker.Input(page, "one"), TabMaker.Input(page, "two") }, page.NextOutputIndex()));
                Assert.Equal(new[] { "two", "one" }, TabMaker.Output(app, page).Select(p => p.Text));
                TabMaker.Settle(page, () => controller.MoveToOutput(new[] { Output(app, page, "one") }, 0, true));
                Assert.Equal(new[] { "one", "two" }, TabMaker.Output(app, page).Select(p => p.Text));
                TabMaker.Settle(page, () => controller.MoveToInput(new[] { Output(app, page, "two") }, 0));
                Assert.Equal(new[] { "one" }, TabMaker.Output(app, page).Select(p => p.Text));
                // The move back is recorded at the index the post had in output.
                var commands = controller.CommandExecutorManager.RecentCommands.Concat(controller.CommandExecutorManager.LastCommands);
                Assert.Contains(commands, c => c is DeleteCommand && c.Post.Text == "two" && c.OriginalIndex == 1);

                TabMaker.Settle(page, () => controller.RemovePosts(new[] { TabMaker.Input(page, "three") }, true, true));
                TabMaker.Settle(page, () => controller.BlacklistUsers(new[] { "four" }));
                controller.ToggleFavorites((UserPost)TabMaker.Input(page, "two").Tag);
                Assert.Equal(new[] { "two" }, page.InputPosts.Select(i => ((UserPost)i.Tag).Text));
                Assert.Contains(app.FavoriteMessages.Posts, p => p.Text == "two");

                TabMaker.Settle(page, controller.Refresh);
                Assert.Equal(new[] { "two" }, page.InputPosts.Select(i => ((UserPost)i.Tag).Text));
                Assert.Equal(new[] { "one" }, TabMaker.Output(app, page).Select(p => p.Text));
            }
        }

        // Edit a post (EditPostDialog, sent to output) and add a moderator message
        // (EditModeratorPostDialog); both are kept.
        [Fact]
        public void EditPostAndModeratorMessage()
        {
            using (var services = TabMaker.StartServices())
            using (var window = ShoutSession.Start())
            {
                services.Add(new Post { Service = "rss", Account = "news", Id = "1", Text = "typo" });
                var app = window.Controller.ApplicationController;
                var page = TabMaker.AddTab(window, "Edit", TabMaker.AddRssAccount(app, "News", "http://feeds.example.com/news.rss"));
                // The window is shown at its first start's size, as a user sees it, so the list has
                // a selection to edit.
                window.Show();
                AssertListsAndStripsCanBeRead(page);
                var item = TabMaker.Input(page, "typo");
                item.Selected = true;

                var postBoxShown = false;
                TabMaker.Settle(page, () => ShoutSession.WithDialog<EditPostDialog>(() => page.Controller.EditPost(item.ListView.SelectedItems), d =>
                {
                    var box = ShoutSession.Find<TextBox>(d, "postBox");
                    postBoxShown = d.RectangleToScreen(d.ClientRectangle).Contains(box.RectangleToScreen(box.ClientRectangle));
                    box.Text = "fixed";
                    ShoutSession.Find<Button>(d, "toOutput").PerformClick();
                }));
                Assert.True(postBoxShown);
                Assert.Equal(new[] { "fixed" }, TabMaker.Output(app, page).Select(p => p.Text));

                var messages = new[] { "Studio message", "Second message", "Third message" };
                foreach (var text in messages)
                {
                    ShoutSession.WithDialog<EditModeratorPostDialog>(page.Controller.AddNewModeratorMessage, d =>
                    {
                        ShoutSession.Find<RichTextBoxWithToolStrip>(d).PostText = text;
                        ShoutSession.Find<Button>(d, "okButton").PerformClick();
                    });
                }
                Assert.Contains("Studio message", File.ReadAllText(FileIo.FormatAppDataPath("app.xml")));
                Assert.Equal(Enumerable.Reverse(messages), page.InputPosts.Select(i => i.Text));
                AssertRowsDrawn(page);

                // Approved twice, the message goes to output twice, each time as a copy with an
                // id of its own.
                var message = TabMaker.Input(page, "Studio message");
                TabMaker.Settle(page, () => page.Controller.MoveToOutput(new[] { message }, 1));
                TabMaker.Settle(page, () => page.Controller.MoveToOutput(new[] { message }, 2));
                var copies = TabMaker.Output(app, page).Where(p => p.Text == "Studio message").ToList();
                Assert.Equal(2, copies.Select(p => p.Id).Distinct().Count());
                AssertRowsDrawn(page);
            }
        }

        // An RSS post's header is its title, often longer than the Post column. Drawn without
        // WordBreak, Mono wrapped it onto a second line over the post's text; the text, read back
        // from the screen, is the same under the long title as under the author's short name.
        [Fact]
        public void ALongHeaderStaysOnItsOwnLine()
        {
            using (var services = TabMaker.StartServices())
            using (var window = ShoutSession.Start())
            {
                services.Add(new Post { Service = "rss", Account = "news", Id = "1", Author = "Desk", Text = "Harbour lights switched on across the world, from the quays to the lighthouses" });
                var app = window.Controller.ApplicationController;
                window.Show();
                var page = TabMaker.AddTab(window, "Headers", TabMaker.AddRssAccount(app, "News", "http://feeds.example.com/news.atom"));
                var options = page.Controller.UserTab.GeneralOptions;
                var list = ShoutSession.Find<ListView>(page.Tab, "inputView");
                list.FindForm().Location = Point.Empty;
                page.ClearInputSelection();
                int headerHeight = TextRenderer.MeasureText("Username", page.Controller.InputFont).Height;
                int[][] last = null;
                Func<Func<int[][], bool>, bool> drawn = condition => ShoutSession.WaitFor(() =>
                {
                    var read = ReadFirstRow(list, headerHeight);
                    bool settled = last != null && read[0].SequenceEqual(last[0]) && read[1].SequenceEqual(last[1]);
                    last = read;
                    return settled && condition(read);
                }, 5000);

                options.OwnerDisplayType = OwnerDisplayType.RealName;
                list.Invalidate();
                Assert.True(drawn(read => read[1].Distinct().Count() > 1));
                var underName = last;
                options.OwnerDisplayType = OwnerDisplayType.Username;
                list.Invalidate();
                Assert.True(drawn(read => !read[0].SequenceEqual(underName[0])));
                Assert.Equal(underName[1], last[1]);
            }
        }

        // The output throttle refuses approvals once output holds that many posts.
        [Fact]
        public void ApprovalStopsAtOutputThrottle()
        {
            using (var services = TabMaker.StartServices())
            using (var window = ShoutSession.Start())
            {
                services.Add(new Post { Service = "rss", Account = "news", Id = "1", Text = "one" });
                services.Add(new Post { Service = "rss", Account = "news", Id = "2", Text = "two" });
                var app = window.Controller.ApplicationController;
                var page = TabMaker.AddTab(window, "Throttle", TabMaker.AddRssAccount(app, "News", "http://feeds.example.com/news.rss"));
                page.Controller.UserTab.GeneralOptions.OutputThrottle = 1;

                TabMaker.Settle(page, () => page.Controller.MoveToOutput(new[] { TabMaker.Input(page, "one") }, 0));
                TabMaker.Settle(page, () => page.Controller.MoveToOutput(new[] { TabMaker.Input(page, "two") }, 1));
                Assert.Equal(new[] { "one" }, TabMaker.Output(app, page).Select(p => p.Text));
                Assert.Equal(new[] { "two" }, page.InputPosts.Select(i => i.Text));
            }
        }
    }
}
