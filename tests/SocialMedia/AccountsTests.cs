/*
 * Drives the program's accounts list against ServiceStandIn, a server seeded with posts for each
 * service and account that records each request it receives. ServiceSession points the program's
 * request factory at that server through an environment variable, starts the main window and
 * offers helpers. These helpers click an Add item, answer each dialog that opens, and fetch
 * sign-in pages through the program's own request path. The tests then check stored tokens, the
 * list's rows, the requests sent and the posts that ApiController reads for each kind of account.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Authentication;
using Renlerix.Enterprise.SocialMedia.Common.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;
using Renlerix.Enterprise.SocialMedia.Workers;
using Renlerix.Enterprise.SocialMedia.Workers.Api;
using SocialServices;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// The program behind the licence with the social services stand-in on 127.0.0.1, reached
    /// through the service host setting, and the accounts list of Preferences › Accounts.
    /// </summary>
    internal sealed class ServiceSession : IDisposable
    {
        public ServiceSession()
        {
            Server = new ServiceStandIn(0);
            // A fixed UTC time keeps the order stable: 102 is an hour later than 101, so a
            // newest-first timeline reads 102 then 101.
            var time = new DateTime(2026, 12, 1, 10, 0, 0, DateTimeKind.Utc);
            // Each post is filed under its service and account. List and stream accounts hold
            // their owner and name as owner/name, such as news/breaking and acme/finals.
            Server.Add(new Post { Service = "twitter", Account = "shoutdemo", Id = "101", Created = time, Text = "What a goal", ImageUrl = "https://pbs.twimg.com/media/goal_640x360.png", Tags = { "goal" } });
            Server.Add(new Post { Service = "twitter", Account = "shoutdemo", Id = "102", Created = time.AddHours(1), Text = "Half time" });
            Server.Add(new Post { Service = "twitter", Account = "news/breaking", Author = "reporter", Created = time, Text = "List news" });
            Server.Add(new Post { Service = "facebook", Account = "shoutfan", Id = "fb1", Author = "Fan One", Created = time, Text = "Photo of the day", ImageUrl = "https://scontent.xx.fbcdn.net/p_800x600.jpg" });
            Server.Add(new Post { Service = "instagram", Account = "shoutgram", Id = "ig1", Created = time, Text = "Goal clip", ImageUrl = "https://scontent.cdninstagram.com/c_640x640.jpg", VideoUrl = "https://scontent.cdninstagram.com/c_320x240.mp4" });
            Server.Add(new Post { Service = "massrelevance", Account = "acme/finals", Author = "fan3", Created = time, Text = "Stream post" });
            Server.Add(new Post { Service = "rss", Account = "news", Created = time, Text = "Feed item", ImageUrl = "http://media.example/n_320x180.png" });
            // The variable spans the whole session: it is set before the program starts and
            // cleared only in Dispose.
            Environment.SetEnvironmentVariable(WebRequestFactory.ServiceBaseUrlVariable, Server.BaseUrl);
            Window = ShoutSession.Start();
            App = Window.Controller.ApplicationController;
            Accounts = new AccountsView { InitController = App };
            // The list's selection is kept by its window, as in the shown Preferences window.
            Accounts.ListView.Handle.ToString();
            Api = new ApiController(App);
        }

        public ServiceStandIn Server { get; private set; }
        public MainWindow Window { get; private set; }
        public ApplicationController App { get; private set; }
        public AccountsView Accounts { get; private set; }
        public ApiController Api { get; private set; }

        /// <summary>Clicks Add › type in the accounts list and answers the dialogs with the handler.</summary>
        public Account Add(SocialMediaDataSourceType type, string name, Action<Form> answer)
        {
            // Finds the single drop-down item, under the view's tool strip buttons, whose Tag
            // equals the account type. Single throws if no item or several items match.
            var item = ShoutSession.Find<ToolStrip>(Accounts).Items.OfType<ToolStripDropDownButton>()
                                   .SelectMany(b => b.DropDownItems.OfType<ToolStripItem>()).Single(i => Equals(i.Tag, type));
            // The click runs through WithDialog, which passes the forms that open to answer. The
            // account is then looked up by name and type, so a dialog that adds nothing gives
            // null.
            ShoutSession.WithDialog<Form>(item.PerformClick, answer);
            return App.AccountManager.GetAccount(name, type);
        }

        /// <summary>Adds a Twitter account by the PIN sign-in: the user opens the page, allows access and types its PIN.</summary>
        public Account AddTwitterAccount(string name, Func<string, string> pin = null)
        {
            return Add(SocialMediaDataSourceType.TwitterAccount, name, form =>
            {
                // Every form that opens reaches this handler, so each branch tests the form's
                // type, and this handler leaves any other form unanswered.
                if (form is TwitterAuthenticator)
                {
                    // The authenticator's read-only box shows the authorize address. Browse
                    // fetches that page, and the regex takes the digits inside the oauth_pin
                    // element.
                    string page = Browse(ShoutSession.Find<TextBox>(form, null, b => b.ReadOnly).Text);
                    // A caller's pin function can alter the PIN; without one, the PIN passes
                    // through unchanged.
                    Enter(form, (pin ?? (p => p))(Regex.Match(page, "oauth_pin\">(\\d+)<").Groups[1].Value));
                }
                else if (form is AccountCredentialsDialog)
                {
                    Enter(form, name);
                }
            });
        }

        /// <summary>Adds a Facebook or Instagram account: the sign-in page's link for the account ends on an address with the token.</summary>
        public Account AddTokenAccount(SocialMediaDataSourceType type, string name)
        {
            return Add(type, name, form =>
            {
                if (form is TokenAuthenticator)
                {
                    string page = Browse(ShoutSession.Find<TextBox>(form, null, b => b.ReadOnly).Text);
                    // The link whose text is the account name carries the address with the token.
                    // HtmlDecode turns entities such as &amp; back into plain characters before
                    // the address is typed in.
                    Enter(form, System.Net.WebUtility.HtmlDecode(Regex.Match(page, "href=\"([^\"]*)\">" + name + "<").Groups[1].Value));
                }
                else if (form is AccountCredentialsDialog)
                {
                    Enter(form, name);
                }
            });
        }

        /// <summary>
        /// Matches rows by reference on Tag, and gives null once the account's row is gone.
        /// </summary>
        public ListViewItem Row(Account account)
        {
            return Accounts.ListView.Items.Cast<ListViewItem>().SingleOrDefault(i => i.Tag == account);
        }

        public List<UserPost> Posts(Account account)
        {
            // Asks the service's API for 10 posts; the MassRelevance test sees this as limit=10 in
            // the request.
            return Api.GetApi(account.SocialMediaDataSourceType).GetPostsForAccount(account, 10, null);
        }

        public static void Click(Form form, string text)
        {
            // Button captions carry & mnemonic markers, which are removed before comparing, so &OK
            // matches OK.
            ShoutSession.Find<Button>(form, null, b => b.Text.Replace("&", string.Empty) == text).PerformClick();
        }

        public void Dispose()
        {
            Window.Dispose();
            Environment.SetEnvironmentVariable(WebRequestFactory.ServiceBaseUrlVariable, null);
            Server.Dispose();
        }

        /// <summary>Opens a page as the browser would, through the program's own request path.</summary>
        private static string Browse(string url)
        {
            using (var response = WebRequestFactory.Create(url, 10000).GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                // Returns the whole page as text for the regex lookups in the add helpers.
                return reader.ReadToEnd();
            }
        }

        private static void Enter(Form form, string text)
        {
            // Types into the dialog's text box that is not read-only, then presses OK.
            ShoutSession.Find<TextBox>(form, null, b => !b.ReadOnly).Text = text;
            Click(form, "OK");
        }
    }

    public class AccountsTests
    {
        // Add › Twitter asks the user name, gets a request token, shows the authorize page
        // and trades the PIN for the account's access token, which then reads its timeline.
        [Fact]
        public void TwitterAccountIsAddedThroughThePinSignIn()
        {
            using (var session = new ServiceSession())
            {
                var account = session.AddTwitterAccount("shoutdemo");

                // The authenticator keeps the token the service issued for shoutdemo, and the
                // request log shows the PIN was traded at the access_token endpoint.
                Assert.Equal(ServiceStandIn.Token("twitter", "shoutdemo"), account.Authenticator.Token);
                // The list's second column shows the Yes resource for a signed-in account.
                Assert.Equal(Renlerix.Enterprise.SocialMedia.Properties.Resources.Yes, session.Row(account).SubItems[1].Text);
                Assert.Contains(session.Server.Requests, r => r.StartsWith("POST /api.twitter.com/oauth/access_token"));
                var posts = session.Posts(account);
                Assert.Equal(new[] { "102", "101" }, posts.Select(p => p.Id));
                // The timeline comes back newest first, and the program appends :large to the
                // Twitter image address.
                Assert.Equal("https://pbs.twimg.com/media/goal_640x360.png:large", posts[1].PostImageUrl);
            }
        }

        // A PIN that the service refuses adds the account unauthenticated, with the warning.
        [Fact]
        public void WrongPinLeavesTheTwitterAccountUnauthenticated()
        {
            using (var session = new ServiceSession())
            {
                var warned = 0;
                var account = session.Add(SocialMediaDataSourceType.TwitterAccount, "shoutdemo", form =>
                {
                    if (form is EntryDialog)
                    {
                        // The authenticator is also an EntryDialog, so this one branch gives it a
                        // PIN the service refuses and gives any other entry dialog the user name.
                        ShoutSession.Find<TextBox>(form, null, b => !b.ReadOnly).Text = form is TwitterAuthenticator ? "0000000" : "shoutdemo";
                        ServiceSession.Click(form, "OK");
                    }
                    else if (form is MessageBoxOptionForm)
                    {
                        warned++;
                        // Closing the message form answers the warning, and counting the forms
                        // shows it appeared once.
                        form.Close();
                    }
                });

                // The account is still added, but it is unauthenticated and no authentication is
                // stored for it.
                Assert.False(account.Authenticated);
                Assert.Equal(1, warned);
                Assert.Null(session.App.AccountAuthenticationManager.Get(account));
            }
        }

        // Facebook and Instagram accounts take the token that the sign-in page's address
        // ends with; each then reads its own posts, a Facebook photo through its object's images.
        [Fact]
        public void FacebookAndInstagramAccountsAreAddedByToken()
        {
            using (var session = new ServiceSession())
            {
                var facebook = session.AddTokenAccount(SocialMediaDataSourceType.FacebookAccount, "shoutfan");
                var instagram = session.AddTokenAccount(SocialMediaDataSourceType.Instagram, "shoutgram");

                Assert.Equal(ServiceStandIn.Token("facebook", "shoutfan"), facebook.AccessToken);
                Assert.Equal(ServiceStandIn.Token("instagram", "shoutgram"), instagram.AccessToken);
                var photo = session.Posts(facebook).Single();
                // The Facebook author comes back as the post's User, and the photo address is kept
                // unchanged.
                Assert.Equal(new[] { "Photo of the day", "Fan One", "https://scontent.xx.fbcdn.net/p_800x600.jpg" }, new[] { photo.Text, photo.User, photo.PostImageUrl });
                var clip = session.Posts(instagram).Single();
                // The Instagram post's video keeps its address and a width of 320.
                Assert.Equal(new object[] { "Goal clip", "https://scontent.cdninstagram.com/c_320x240.mp4", 320 }, new object[] { clip.Text, clip.PostVideo.Url, clip.PostVideo.Width });
            }
        }

        // An RSS feed is checked when its address is left, named by its title, and read.
        [Fact]
        public void RssFeedIsAddedByItsAddress()
        {
            using (var session = new ServiceSession())
            {
                var account = session.Add(SocialMediaDataSourceType.RssFeed, "news", form =>
                {
                    if (form is RssInformationDialog)
                    {
                        ShoutSession.Find<TextBox>(form, "urlBox").Text = "http://feeds.example.com/news.rss";
                        // ValidateChildren runs the address box's validation as leaving the box
                        // would, before OK is clicked.
                        form.ValidateChildren();
                        form.AcceptButton.PerformClick();
                    }
                });

                Assert.Equal("http://feeds.example.com/news.rss", account.RssFeedInfo.Url);
                // A single item is expected, with its image address taken from the feed.
                var post = session.Posts(account).Single();
                Assert.Equal(new[] { "Feed item", "http://media.example/n_320x180.png" }, new[] { post.Text, post.PostImageUrl });
            }
        }

        // A MassRelevance stream is named by its owner and name, refused while the owner is
        // blank, and reads the stream.
        [Fact]
        public void MassRelevanceStreamIsAdded()
        {
            using (var session = new ServiceSession())
            {
                var refused = false;
                // The account name joins owner and stream name, as in acme: finals.
                var account = session.Add(SocialMediaDataSourceType.MassRelevance, "acme: finals", form =>
                {
                    if (form is MassRelevanceStreamDialog)
                    {
                        ShoutSession.Find<TextBox>(form, "nameTextBox").Text = "finals";
                        ServiceSession.Click(form, "OK");
                        // With the owner blank, OK must leave the dialog open with its
                        // DialogResult still None.
                        refused = form.Visible && form.DialogResult == DialogResult.None;
                        ShoutSession.Find<TextBox>(form, "ownerTextBox").Text = "acme";
                        ServiceSession.Click(form, "OK");
                    }
                });

                Assert.True(refused);
                var post = session.Posts(account).Single();
                Assert.Equal(new[] { "Stream post", "fan3" }, new[] { post.Text, post.User });
                // The stream is read as owner/name.json, with the limit of 10 that Posts passes.
                Assert.Contains("GET /tweetriver.com/acme/finals.json?limit=10", session.Server.Requests);
            }
        }

        // A Twitter list borrows the signed-in Twitter account's tokens and reads the list.
        [Fact]
        public void TwitterListIsAddedThroughATwitterAccount()
        {
            using (var session = new ServiceSession())
            {
                var owner = session.AddTwitterAccount("shoutdemo");
                // The list is named owner: name, the same way the MassRelevance stream is.
                var list = session.Add(SocialMediaDataSourceType.TwitterList, "news: breaking", form =>
                {
                    if (form is TwitterListNameDialog)
                    {
                        ShoutSession.Find<TextBox>(form, "listOwnerTextBox").Text = "news";
                        ShoutSession.Find<TextBox>(form, "listNameTextBox").Text = "breaking";
                        form.AcceptButton.PerformClick();
                    }
                });

                Assert.Equal(owner.AccessToken, list.AccessToken);
                // The server holds this post under news/breaking, so reading it shows that the
                // list's owner and name reached the request.
                var post = session.Posts(list).Single();
                Assert.Equal(new[] { "List news", "reporter" }, new[] { post.Text, post.User });
            }
        }

        // An account whose sign-in expired is named in the banner that slides over the main
        // window (without the animation under Mono); the banner's close button hides it.
        [Fact]
        public void ExpiredAccountShowsTheBannerUntilClosed()
        {
            // Starts the program without a ServiceSession because no server is needed. The window
            // is shown because a control reports Visible only while its parent is visible.
            var window = ShoutSession.Start();
            window.Show();
            var banner = ShoutSession.Find<ToolStrip>(window, "reauthenticateStatusToolStrip");

            // The account exists only in memory; the banner needs only its name.
            window.Controller.PromptNeedsAuthentication(new Account {Name = "anchor", SocialMediaDataSourceType = SocialMediaDataSourceType.TwitterAccount});
            Assert.True(banner.Visible);
            Assert.Contains("anchor", banner.Items["reauthenticateStatusLabel"].Text);

            banner.Items["reauthenticateStatusCloseButton"].PerformClick();
            Assert.False(banner.Visible);
            window.Dispose();
        }

        // Removing the last signed-in Twitter account asks first, then drops it from the
        // list, the accounts and the stored tokens.
        [Fact]
        public void RemovingAnAccountAsksAndDropsItsTokens()
        {
            using (var session = new ServiceSession())
            {
                var account = session.AddTwitterAccount("shoutdemo");
                // Remove acts on the selected row, so the account's row is selected first.
                session.Row(account).Selected = true;
                var removeButton = ShoutSession.Find<ToolStrip>(session.Accounts).Items["removeButton"];

                // The count from WithDialog shows that exactly one form, the confirmation, was
                // answered.
                var asked = ShoutSession.WithDialog<Form>(removeButton.PerformClick, form => ServiceSession.Click(form, "Yes"));

                Assert.Equal(1, asked);
                Assert.Null(session.Row(account));
                Assert.Null(session.App.AccountManager.GetAccount("shoutdemo", SocialMediaDataSourceType.TwitterAccount));
                Assert.Null(session.App.AccountAuthenticationManager.Get("shoutdemo", SocialMediaDataSourceType.TwitterAccount));
            }
        }
    }
}
