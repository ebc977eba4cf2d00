using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.SocialMedia.Common.Factories;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Managers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.NewTab;
using Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions;
using Renlerix.Enterprise.SocialMedia.Workers;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using Renlerix.Enterprise.SocialMedia.Workers.Refresher;
using SocialServices;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// A tab made as File › Add tab makes it (CreateAndAddTab, then UserTabManager.CreateAndAdd
    /// with the wizard's result and its first refresh), with sources served by the social
    /// services stand-in.
    /// </summary>
    internal static class TabMaker
    {
        public static UserTabPage AddTab(MainWindow window, string name, params IFilterType[] sources)
        {
            var main = window.Controller;
            var app = main.ApplicationController;
            var result = new NewTabResult
            {
                Created = true,
                GeneralOptions = new GeneralOptions { Username = name, WorkingDirectory = app.FileIo.GetDefaultWorkingDirectory(name, false) },
                InputOptions = new InputOptions { Accounts = sources.OfType<Account>().ToList(), SearchTokens = sources.OfType<SearchToken>().ToList() },
                OutputOptions = new OutputOptions { OutputImageLocation = main.GlobalOptions.Playback.OutputImageLocation },
                PlaybackOptions = new PlaybackOptions { Device = TabDeviceManager.NullDevice },
                QuaveZaOptions = new QuaveZaOptions(),
                Device = TabDeviceManager.NullDevice
            };
            var page = main.CreateAndAddTab(name);
            var tab = app.UserTabManager.CreateAndAdd(page, result);
            app.TabController.DeviceManager.Add(tab, DeviceManager.Instance.GetDeviceFromId(result.Device.DeviceId));
            app.TabController.TogglePlaybackControls(page);
            app.SaveApplicationData();
            Settle(page, () => app.RefreshOnLoad(page, RefreshSequenceType.NewTab));
            return page;
        }

        /// <summary>
        /// An account signed in as its creator leaves it: the service's token stored, then the
        /// account added with it.
        /// </summary>
        public static Account AddAccount(ApplicationController app, string name, SocialMediaDataSourceType type, FilterType filterType, string service)
        {
            app.AccountAuthenticationManager.Add(AuthenticatedAccountFactory.Create(name, type), AuthenticationTokensFactory.Create(ServiceStandIn.Token(service, name)));
            return app.AccountController.AuthenticateAndAddAccount(name, false, type, filterType);
        }

        public static Account AddRssAccount(ApplicationController app, string name, string url)
        {
            var account = app.AccountController.AuthenticateAndAddAccount(name, true, SocialMediaDataSourceType.RssFeed, FilterType.RssFeed);
            account.RssFeedInfo = new RssFeedInfo { Name = name, Url = url };
            return account;
        }

        /// <summary>
        /// The social services stand-in, with the program's requests sent to it.
        /// </summary>
        public static ServiceStandIn StartServices()
        {
            var services = new ServiceStandIn(0);
            Environment.SetEnvironmentVariable(WebRequestFactory.ServiceBaseUrlVariable, services.BaseUrl);
            return services;
        }

        /// <summary>
        /// The input list's item that shows the post with this text.
        /// </summary>
        public static ListViewItem Input(UserTabPage page, string text)
        {
            return page.InputPosts.First(i => ((UserPost)i.Tag).Text == text);
        }

        /// <summary>
        /// The tab's output posts, in order.
        /// </summary>
        public static List<UserPost> Output(ApplicationController app, UserTabPage page)
        {
            return app.TabController.PostsManager.GetCopyOfOutput(page.Controller.UserTab);
        }

        /// <summary>
        /// Runs the action, then waits until the tab has written its posts and is quiet: each
        /// write holds the move lock (moves are refused meanwhile) and writes the control file
        /// anew, and a write that finds the file busy retries every 250 ms.
        /// </summary>
        public static void Settle(UserTabPage page, Action action)
        {
            var tab = page.Controller.UserTab;
            string control = FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, tab.GeneralOptions.Username, FileIo.ControlFilename, FileIo.XmlExtension);
            Func<DateTime> written = () => File.Exists(control) ? File.GetLastWriteTimeUtc(control) : DateTime.MinValue;
            DateTime before = written(), last = before, quiet = DateTime.Now;
            action();
            Assert.True(ShoutSession.WaitFor(() =>
            {
                if (page.Updating || page.LockMove || written() != last)
                {
                    last = written();
                    quiet = DateTime.Now;
                }
                return last > before && DateTime.Now - quiet > TimeSpan.FromMilliseconds(600);
            }, 30000));
        }
    }

    public class RefreshTests
    {
        // A worker's tab status reaches the status strip only once the window has a handle: under
        // Mono the strip was set on the worker's thread before the window was shown, while the UI
        // thread measured text of its own (libgdiplus corrupted memory). The page keeps its status,
        // and the window shows it once shown.
        [Fact]
        public void TabStatusReachesTheStatusStripOnlyOnceTheWindowIsShown()
        {
            using (var window = ShoutSession.Start())
            {
                var page = TabMaker.AddTab(window, "Status");
                var status = ShoutSession.Find<StatusStrip>(window).Items["toolStripStatusLabel1"];
                System.Threading.Tasks.Task.Run(() => page.UpdateStatus("From a worker", ProgressBarAction.AsIs)).Wait();
                Assert.NotEqual("From a worker", status.Text);

                window.Show();
                Assert.True(ShoutSession.WaitFor(() => status.Text == "From a worker"));
            }
        }

        // Refresh: each source's posts reach the input list, with the blacklist, find/replace and
        // filters applied, and the tab's files are saved; the auto-refresh timer refreshes again.
        [Fact]
        public void RefreshFetchesFiltersAndSavesTab()
        {
            using (var services = TabMaker.StartServices())
            using (var window = ShoutSession.Start())
            {
                services.Add(new Post { Service = "rss", Account = "news", Id = "1", Text = "hello world" });
                services.Add(new Post { Service = "rss", Account = "news", Id = "2", Text = "buy spam now" });
                services.Add(new Post { Service = "twitter", Account = "fan", Id = "21", Text = "what a goal" });
                services.Add(new Post { Service = "facebook", Account = "fbfan", Id = "31", Text = "facebook hello" });
                services.Add(new Post { Service = "facebook", Account = "fbpage", Id = "32", Text = "page news" });
                services.Add(new Post { Service = "instagram", Account = "instafan", Id = "41", Text = "insta picture", ImageUrl = "http://media.example.com/pic.png" });
                var app = window.Controller.ApplicationController;
                app.FilterManager.Add(new FilterWord { Word = "spam" });
                app.FindReplaceManager.Insert(new[] { new FindReplacePair { Find = "world", Replace = "there" } });
                TabMaker.AddAccount(app, "shoutdemo", SocialMediaDataSourceType.TwitterAccount, FilterType.TwitterAccount, "twitter");
                var goal = new SearchToken { Name = "goal" };
                app.SearchTokenManager.Add(goal);
                var page = TabMaker.AddTab(window, "Refresh", TabMaker.AddRssAccount(app, "News", "http://feeds.example.com/news.rss"), goal,
                    TabMaker.AddAccount(app, "fbfan", SocialMediaDataSourceType.FacebookAccount, FilterType.FacebookAccount, "facebook"),
                    app.AccountController.AuthenticateAndAddAccount("fbpage", true, SocialMediaDataSourceType.FacebookPage, FilterType.FacebookPage),
                    TabMaker.AddAccount(app, "instafan", SocialMediaDataSourceType.Instagram, FilterType.InstagramAccount, "instagram"));
                Assert.Equal(new[] { "facebook hello", "hello there", "insta picture", "page news", "what a goal" }, page.InputPosts.Select(i => i.Text).OrderBy(t => t));
                // A Facebook account's and a page's posts are their lists in the tab's list selector.
                var lists = (ImageComboBox)typeof(UserTabPage).GetField("filterComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                Assert.Subset(new HashSet<string>(lists.Items.Cast<object>().Select(l => l.ToString())), new HashSet<string> { "facebook hello", "page news" });
                var tab = page.Controller.UserTab;
                string posts = FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, "Refresh", FileIo.InputPostsFilename, FileIo.XmlExtension);
                Assert.Contains("hello there", File.ReadAllText(posts));

                app.TabController.BlacklistManager.Add(tab, new[] { new BlacklistedPost { Id = "3", Source = SocialMediaDataSourceType.RssFeed } });
                services.Add(new Post { Service = "rss", Account = "news", Id = "3", Text = "blacklisted" });
                services.Add(new Post { Service = "rss", Account = "news", Id = "4", Text = "fourth", Created = DateTime.UtcNow.AddMinutes(1) });
                page.Controller.UpdateRefreshControls(true, 1, 25);
                Assert.True(ShoutSession.WaitFor(() => !page.Updating && page.InputPosts.Any(i => i.Text == "fourth")));
                page.Controller.UpdateRefreshControls(false, 1, 25);
                Assert.Equal("fourth", page.InputPosts[0].Text);
                Assert.DoesNotContain(page.InputPosts, i => i.Text == "blacklisted");
            }
        }

        // Direct to air: a refresh sends the newest input posts straight to output, up to the
        // output throttle, and drops the rest.
        [Fact]
        public void DirectToAirSendsNewestPostsUpToThrottle()
        {
            using (var services = TabMaker.StartServices())
            using (var window = ShoutSession.Start())
            {
                services.Add(new Post { Service = "rss", Account = "news", Id = "1", Text = "one", Created = DateTime.UtcNow.AddMinutes(-3) });
                var app = window.Controller.ApplicationController;
                var page = TabMaker.AddTab(window, "Air", TabMaker.AddRssAccount(app, "News", "http://feeds.example.com/news.rss"));
                page.Controller.UserTab.GeneralOptions.DirectToAir = true;
                page.Controller.UserTab.GeneralOptions.OutputThrottle = 2;
                services.Add(new Post { Service = "rss", Account = "news", Id = "2", Text = "two", Created = DateTime.UtcNow.AddMinutes(-2) });
                services.Add(new Post { Service = "rss", Account = "news", Id = "3", Text = "three", Created = DateTime.UtcNow.AddMinutes(-1) });

                TabMaker.Settle(page, page.Controller.Refresh);
                Assert.Equal(new[] { "three", "two" }, TabMaker.Output(app, page).Select(p => p.Text));
                Assert.Empty(page.InputPosts);
            }
        }

        // Offline: a refresh asks no service and keeps the posts the tab already holds.
        [Fact]
        public void OfflineRefreshKeepsPostsWithoutAskingServices()
        {
            using (var services = TabMaker.StartServices())
            using (var window = ShoutSession.Start())
            {
                services.Add(new Post { Service = "rss", Account = "news", Id = "1", Text = "one" });
                var app = window.Controller.ApplicationController;
                var page = TabMaker.AddTab(window, "Offline", TabMaker.AddRssAccount(app, "News", "http://feeds.example.com/news.rss"));
                window.Controller.GlobalOptions.Internet.OfflineMode = true;
                services.Add(new Post { Service = "rss", Account = "news", Id = "2", Text = "two" });
                int asked = services.Requests.Count;

                TabMaker.Settle(page, page.Controller.Refresh);
                Assert.Equal(asked, services.Requests.Count);
                Assert.Equal(new[] { "one" }, page.InputPosts.Select(i => i.Text));
            }
        }
    }
}
