using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Texts = Renlerix.Enterprise.SocialMedia.Properties.Resources;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens;
using Renlerix.Enterprise.SocialMedia.UserInterface.NewTab;
using Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// File › Add tab (the new-tab wizard), File › Import tab and File › Close tab, driven through
    /// MainWindowController as the menus run them.
    /// </summary>
    public class TabsTests
    {
        // A tab made by the wizard is saved to its folder; closed after Yes it leaves the window
        // and the tab list; imported from its tab-details file it comes back, in that folder.
        [Fact]
        public void TabAddedClosedAndImported()
        {
            var window = ShoutSession.Start();
            var controller = window.Controller;
            var tabs = controller.ApplicationController.UserTabManager;
            var tab = AddTab(window, "Morning");
            var file = FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, "Morning", FileIo.TabDetailsFilename, FileIo.XmlExtension);
            Assert.True(File.Exists(file));

            var page = tabs.GetPage(tab).Tab;
            Assert.Equal(new[] {Texts.AreYouSureTitle}, Answer(DialogResult.Yes, () => controller.CloseTab(page)));
            // The close runs on a pool thread, which saves the application data last, once the
            // tab has left the tab list: the saved data no longer names the tab.
            var appData = FileIo.FormatAppDataPath("app.xml");
            Assert.True(ShoutSession.WaitFor(() => tabs.FindTab("Morning") == null && !File.ReadAllText(appData).Contains("Morning")));
            Assert.Equal(-1, controller.GetTabIndex(page));

            controller.ImportTab(file);
            var imported = tabs.FindTab("Morning");
            Assert.Equal(Path.GetDirectoryName(file), imported.GeneralOptions.WorkingDirectory);
            Assert.Equal(0, controller.GetTabIndex(tabs.GetPage(imported).Tab));
            window.Dispose();
        }

        // Importing a tab that is already open is refused with a message; the open tab stays
        // the only one.
        [Fact]
        public void ImportOfAnOpenTabIsRefused()
        {
            var window = ShoutSession.Start();
            var tab = AddTab(window, "Noon");
            var file = FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, "Noon", FileIo.TabDetailsFilename, FileIo.XmlExtension);

            Assert.Equal(new[] {Texts.TabAlreadyExistsTitle}, Answer(DialogResult.OK, () => window.Controller.ImportTab(file)));
            Assert.Single(window.Controller.ApplicationController.UserTabManager.Tabs);
            window.Dispose();
        }

        // Tools › Tab settings › Input: a search term added there is selected for Twitter search
        // in the tab and stored with the application's terms on OK.
        [Fact]
        public void TabSettingsAddSearchTermToTab()
        {
            var window = ShoutSession.Start();
            var app = window.Controller.ApplicationController;
            var tab = AddTab(window, "Late");

            Edit(app.UserTabManager.GetPage(tab).Controller.EditSettings, form =>
            {
                form.SelectOption(tab.InputOptions.Name);
                var view = ShoutSession.Find<SearchTokenView>(form);
                ShoutSession.Find<ToolStrip>(view).Items["hashtagButton"].PerformClick();
                SearchTokensTests.Type(ShoutSession.Find<SearchTokenListViewEditTextBox>(view), "#live");
            });

            var token = tab.InputOptions.SearchTokens.Single();
            Assert.Equal("#live", token.Name);
            Assert.Equal(FilterType.TwitterSearch, token.FilterType);
            Assert.Equal("#live", app.SearchTokenManager.GetAll().Single().Name);
            window.Dispose();
        }

        /// <summary>
        /// File › Add tab as a user runs it: the wizard's name is typed, Next through the pages,
        /// the playback page worked if an action is given, Finish. Returns the new tab once its
        /// first refresh is over.
        /// </summary>
        internal static UserTab AddTab(MainWindow window, string name, Action<PlaybackOptionsControl> playbackPage = null)
        {
            // A tab's refreshes may ask a service: a closed local port keeps them on this machine.
            Environment.SetEnvironmentVariable(WebRequestFactory.ServiceBaseUrlVariable, "http://127.0.0.1:9");
            var deviceListReached = false;
            ShoutSession.WithDialog<NewTabWizardForm>(window.Controller.AddNewTab, form =>
            {
                ShoutSession.Find<TextBox>(form, "nameTextBox").Text = name;
                for (int i = 0; i < 3; i++) ShoutSession.Find<Button>(form, "nextButton").PerformClick();
                // The playback page's device list is in view or within its scrolled area.
                var playback = ShoutSession.Find<PlaybackOptionsControl>(form);
                var device = ShoutSession.Find<ComboBox>(playback, "deviceComboBox");
                var bottom = playback.PointToClient(device.PointToScreen(new Point(0, device.Height))).Y;
                deviceListReached = bottom <= playback.ClientSize.Height || playback.AutoScroll && bottom <= playback.DisplayRectangle.Bottom;
                playbackPage?.Invoke(playback);
                ShoutSession.Find<Button>(form, "finishButton").PerformClick();
            });
            Assert.True(deviceListReached);
            var tabs = window.Controller.ApplicationController.UserTabManager;
            var tab = tabs.FindTab(name);
            // The tab is left to finish its first refresh and writes.
            ShoutSession.WaitForIdle(tabs.GetPage(tab));
            return tab;
        }

        /// <summary>
        /// Runs show, which opens an options editor, works the editor once and closes it with the
        /// named button; a failure in the work cancels the editor and is thrown here.
        /// </summary>
        internal static void Edit(Action show, Action<OptionsEditorForm> work, string button = "okButton")
        {
            var done = false;
            Exception error = null;
            ShoutSession.WithDialog<OptionsEditorForm>(show, form =>
            {
                if (done) return;
                done = true;
                // Mono can leave an editor disabled after a dialog was shown on top of one.
                form.Enabled = true;
                try { work(form); }
                catch (Exception e) { error = e; button = "cancelButton"; }
                form.Enabled = true;
                ShoutSession.Find<Button>(form, button).PerformClick();
            });
            if (error != null) throw new InvalidOperationException("In the editor", error);
        }

        /// <summary>
        /// Runs the action and answers each message box it shows; returns their titles.
        /// </summary>
        internal static List<string> Answer(DialogResult answer, Action action)
        {
            var shown = new List<string>();
            ShoutSession.WithDialog<Form>(action, form =>
            {
                if (form.GetType().Name != "MessageBoxForm") return;
                shown.Add(form.Text);
                form.DialogResult = answer;
            });
            return shown;
        }
    }
}
