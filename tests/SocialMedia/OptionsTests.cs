using System;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// Preferences (OptionsEditorForm), the new-tab wizard and tab settings, driven through the
    /// main window's controller as the menus run them, each test in a window of its own behind
    /// the licence. Dialogs are worked by a timer.
    /// </summary>
    public class OptionsTests
    {
        /// <summary>
        /// Runs action while a timer hands the first visible dialog of type T to work.
        /// </summary>
        private static void RunWithDialog<T>(Action<T> work, Action action) where T : Form
        {
            using (var timer = new Timer {Interval = 200})
            {
                timer.Tick += delegate
                {
                    foreach (var form in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList())
                    {
                        timer.Stop();
                        work(form);
                    }
                };
                timer.Start();
                action();
            }
        }

        // Preferences › Logos: the page named in the call is shown, a custom data source added
        // there reaches the global options on OK.
        [Fact]
        public void PreferencesLogosPageAddsCustomDataSourceOnOk()
        {
            using (var window = ShoutSession.Start())
            {
                var controller = window.Controller;
                int before = controller.GlobalOptions.Logos.CustomDataSources.Count;
                bool pageShown = false;

                RunWithDialog<OptionsEditorForm>(form =>
                {
                    var page = ShoutSession.Find<LogosOptionsControl>(form);
                    pageShown = page.Visible;
                    ShoutSession.Find<ToolStrip>(page, "autoFocusToolStrip1").Items["newButton"].PerformClick();
                    ShoutSession.Find<Button>(form, "okButton").PerformClick();
                }, () => controller.ShowPreferences(Renlerix.Enterprise.SocialMedia.Properties.Resources.LogosTitle.ToUpper()));

                Assert.True(pageShown);
                Assert.Equal(before + 1, controller.GlobalOptions.Logos.CustomDataSources.Count);
            }
        }

        // File › Add tab, then Tools › Tab settings: the wizard's name reaches the new tab and
        // its folder follows the name; a rename in the settings reaches the same tab on OK.
        [Fact]
        public void NewTabWizardCreatesTabAndTabSettingsRenamesIt()
        {
            using (var window = ShoutSession.Start())
            {
                var controller = window.Controller;
                var tabs = controller.ApplicationController.UserTabManager;
                string name = "Wizard " + Guid.NewGuid().ToString("N").Substring(0, 8);

                RunWithDialog<Renlerix.Enterprise.SocialMedia.UserInterface.NewTab.NewTabWizardForm>(form =>
                {
                    ShoutSession.Find<TextBox>(form, "nameTextBox").Text = name;
                    for (int i = 0; i < 3; i++) ShoutSession.Find<Button>(form, "nextButton").PerformClick();
                    ShoutSession.Find<Button>(form, "finishButton").PerformClick();
                }, controller.AddNewTab);

                var tab = tabs.FindTab(name);
                Assert.NotNull(tab);
                Assert.EndsWith(name, tab.GeneralOptions.WorkingDirectory);

                RunWithDialog<OptionsEditorForm>(form =>
                {
                    ShoutSession.Find<TextBox>(form, "nameTextBox").Text = name + " renamed";
                    form.ValidateChildren();
                    ShoutSession.Find<Button>(form, "okButton").PerformClick();
                }, tabs.GetPage(tab).Controller.EditSettings);

                Assert.Same(tab, tabs.FindTab(name + " renamed"));
                Assert.Null(tabs.FindTab(name));

                // Cancel drops the edits, which were made on a copy of the tab.
                RunWithDialog<OptionsEditorForm>(form =>
                {
                    ShoutSession.Find<TextBox>(form, "nameTextBox").Text = name + " cancelled";
                    form.ValidateChildren();
                    ShoutSession.Find<Button>(form, "cancelButton").PerformClick();
                }, tabs.GetPage(tab).Controller.EditSettings);

                Assert.Equal(name + " renamed", tab.GeneralOptions.Username);
            }
        }
    }
}
