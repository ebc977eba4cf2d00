using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Texts = Renlerix.Enterprise.SocialMedia.Properties.Resources;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// Application data (app.xml, wininfo.xml, auth.csme): saved when the main window closes and
    /// read on the next start.
    /// </summary>
    public class AppDataTests
    {
        // Accounts with their tokens, search tokens, a tab, options and the window size made in
        // one run are there again after close and a new start.
        [Fact]
        public void DataSavedOnCloseIsLoadedOnNextStart()
        {
            var window = ShoutSession.Start();
            var app = window.Controller.ApplicationController;
            app.AccountController.AuthenticateAndAddAccount("anchor", false, SocialMediaDataSourceType.TwitterAccount, FilterType.TwitterAccount);
            app.AccountAuthenticationManager.Add(AuthenticatedAccountFactory.Create("anchor", SocialMediaDataSourceType.TwitterAccount),
                new AuthenticationTokens {Token = "tok", TokenSecret = "sec"});
            app.SearchTokenManager.Add(new SearchToken {Name = "#election"});
            TabsTests.AddTab(window, "Evening");
            window.Controller.GlobalOptions.Playback.PauseReleaseKey = Keys.F9;
            window.Size = new Size(900, 650);
            Close(window);

            window = ShoutSession.Start(clearData: false);
            app = window.Controller.ApplicationController;
            var account = app.AccountManager.GetAccount("anchor", SocialMediaDataSourceType.TwitterAccount);
            Assert.NotNull(account.Authenticator);
            Assert.Equal("tok", account.Authenticator.Token);
            Assert.Contains(app.SearchTokenManager.GetAll(), t => t.Name == "#election");
            Assert.NotNull(app.UserTabManager.FindTab("Evening"));
            Assert.Equal(Keys.F9, window.Controller.PauseReleaseKey);
            Assert.Equal(new Size(900, 650), window.Size);
            window.Dispose();
        }

        // A saved tab whose folder is gone is not opened; kept (Yes) it is offered again on the
        // next start, dropped (No) it is not.
        [Fact]
        public void MissingTabIsOfferedAgainOnlyWhenKept()
        {
            var window = ShoutSession.Start();
            var folder = TabsTests.AddTab(window, "Gone").GeneralOptions.WorkingDirectory;
            Close(window);
            // The closed window's file watchers answer its last save first.
            ShoutSession.WaitFor(() => false, 1000);
            Directory.Delete(folder, true);

            Assert.Equal(new[] {Texts.FailedToLoadTabTitle}, Start(DialogResult.Yes, out window));
            Assert.Empty(window.Controller.ApplicationController.UserTabManager.Tabs);
            Close(window);
            Assert.Equal(new[] {Texts.FailedToLoadTabTitle}, Start(DialogResult.No, out window));
            Close(window);
            Assert.Empty(Start(DialogResult.No, out window));
            window.Dispose();
        }

        /// <summary>
        /// Starts again on the saved data, answering the start's message boxes; returns their
        /// titles.
        /// </summary>
        private static List<string> Start(DialogResult answer, out MainWindow window)
        {
            MainWindow next = null;
            var shown = TabsTests.Answer(answer, () => next = ShoutSession.Start(clearData: false));
            window = next;
            return shown;
        }

        /// <summary>
        /// Closes the window as the user does; the program saves on close.
        /// </summary>
        private static void Close(MainWindow window)
        {
            window.Show();
            window.Close();
            window.Dispose();
        }
    }
}
