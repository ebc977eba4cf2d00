using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Texts = Renlerix.Enterprise.SocialMedia.Properties.Resources;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// Preferences › Search (SearchTokenView and its SearchTokenViewController): search tokens
    /// added, renamed and removed as a user does it, reaching the token manager and the tabs.
    /// </summary>
    public class SearchTokensTests
    {
        // A token added and named on the page is stored; a rename reaches the tab that uses it;
        // a confirmed removal takes it from the manager and from the tab.
        [Fact]
        public void SearchTokenAddedRenamedAndRemoved()
        {
            var window = ShoutSession.Start();
            var app = window.Controller.ApplicationController;
            var tab = TabsTests.AddTab(window, "Search");

            Search(window, (view, box) =>
            {
                Click(view, "hashtagButton");
                Type(box, "#vote");
            });
            var token = app.SearchTokenManager.GetAll().Single();
            Assert.Equal("#vote", token.Name);
            // The tab searches Twitter for it, saved as its settings are.
            tab.InputOptions.SearchTokens.Add(new SearchToken {Name = "#vote", FilterType = FilterType.TwitterSearch});
            app.UserTabManager.GetPage(tab).Controller.SaveTab();

            Search(window, (view, box) =>
            {
                Item(view).Selected = true;
                Click(view, "editButton");
                Type(box, "#ballot");
            });
            Assert.Equal("#ballot", token.Name);
            Assert.Equal("#ballot", tab.InputOptions.SearchTokens.Single().Name);

            var asked = new List<string>();
            Search(window, (view, box) =>
            {
                Item(view).Selected = true;
                asked = TabsTests.Answer(DialogResult.Yes, () => Click(view, "removeButton"));
            });
            Assert.Equal(new[] {Texts.AreYouSureTitle}, asked);
            Assert.Empty(app.SearchTokenManager.GetAll());
            Assert.Empty(tab.InputOptions.SearchTokens);
            window.Dispose();
        }

        // A name another token already has (in any case) is refused: the edit stays open and
        // the token keeps its name. The page shows the three tokens and settles: its paints end.
        [Fact]
        public void RenameToAnExistingNameIsRefused()
        {
            var window = ShoutSession.Start();
            var app = window.Controller.ApplicationController;
            app.SearchTokenManager.Add(new SearchToken {Name = "#news"});
            app.SearchTokenManager.Add(new SearchToken {Name = "#sport"});
            app.SearchTokenManager.Add(new SearchToken {Name = "#vote"});

            Search(window, (view, box) =>
            {
                var list = ShoutSession.Find<SearchTokenListView>(view);
                var paints = 0;
                // Hidden after many paints, so a list that paints without end can't hold the test.
                list.DrawSubItem += (sender, e) => { if (++paints == 200) list.Hide(); };
                Item(view, "#sport").Selected = true;
                // Once the list has painted, a second of messages: a list that repaints itself
                // without end reaches 200 paints in that time.
                Assert.True(ShoutSession.WaitFor(() => paints > 0));
                ShoutSession.WaitFor(() => false, 1000);
                Assert.InRange(paints, 1, 199);
                Assert.Equal(3, list.Items.Count);
                Click(view, "editButton");
                Type(box, "#NEWS");
                Assert.True(box.Visible);
            });
            Assert.Equal(new[] {"#news", "#sport", "#vote"}, app.SearchTokenManager.GetAll().Select(t => t.Name));
            window.Dispose();
        }

        /// <summary>
        /// Opens Preferences › Search, works the page, then OK.
        /// </summary>
        private static void Search(MainWindow window, System.Action<SearchTokenView, SearchTokenListViewEditTextBox> work)
        {
            TabsTests.Edit(() => window.Controller.ShowPreferences(window.Controller.GlobalOptions.Search.Name), form =>
            {
                var view = ShoutSession.Find<SearchTokenView>(form);
                work(view, ShoutSession.Find<SearchTokenListViewEditTextBox>(view));
            });
        }

        private static void Click(SearchTokenView view, string button)
        {
            ShoutSession.Find<ToolStrip>(view).Items[button].PerformClick();
        }

        private static SearchTokenListViewItem Item(SearchTokenView view, string name = null)
        {
            return ShoutSession.Find<SearchTokenListView>(view).Items.Cast<SearchTokenListViewItem>()
                            .First(i => name == null || i.SearchToken.Name == name);
        }

        /// <summary>
        /// Types into the open edit box and presses Enter.
        /// </summary>
        internal static void Type(TextBox box, string text)
        {
            // The edit box may open a moment after the click.
            ShoutSession.WaitFor(() => box.Visible, 2000);
            box.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                           .Invoke(box, new object[] {new KeyEventArgs(Keys.Return)});
        }
    }
}
