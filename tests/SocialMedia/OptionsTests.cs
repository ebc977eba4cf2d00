using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// Preferences (OptionsEditorForm), the new-tab wizard and tab settings, driven through the
    /// main window's controller as the menus run them. Dialogs are worked by a timer.
    /// </summary>
    public class OptionsTests
    {
        private static MainWindowController controller;

        /// <summary>
        /// The main window as Main builds it; the refused licence's dialog is closed, and the
        /// application data is then loaded as the splash screen does behind a valid licence.
        /// </summary>
        private static MainWindowController Controller
        {
            get
            {
                if (controller != null) return controller;
                // Mono's invariant culture (no LANG) names itself "iv", which GetCultureInfo
                // refuses; the languages page asks for it.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                MainWindow window = null;
                RunWithDialog<LicenseForm>(form => form.Close(), () => window = new MainWindow());
                controller = (MainWindowController)typeof(MainWindow)
                    .GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                controller.ApplicationController.LoadApplicationInformationData();
                return controller;
            }
        }

        /// <summary>
        /// Runs action while a timer hands each dialog of type T that opens to work.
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

        private static T Find<T>(Control parent, string name = null) where T : Control
        {
            return parent.Controls.Cast<Control>()
                         .SelectMany(c => new[] {c as T, Find<T>(c, name)})
                         .FirstOrDefault(c => c != null && (name == null || c.Name == name));
        }

        // Preferences › Logos: the page named in the call is shown, a custom data source added
        // there reaches the global options only through OK.
        [Fact]
        public void PreferencesLogosPageAddsCustomDataSourceOnOk()
        {
            int before = Controller.GlobalOptions.Logos.CustomDataSources.Count;
            bool pageShown = false;

            RunWithDialog<OptionsEditorForm>(form =>
            {
                var page = Find<LogosOptionsControl>(form);
                pageShown = page.Visible;
                Find<ToolStrip>(page, "autoFocusToolStrip1").Items["newButton"].PerformClick();
                Find<Button>(form, "okButton").PerformClick();
            }, () => Controller.ShowPreferences(Renlerix.Enterprise.SocialMedia.Properties.Resources.LogosTitle.ToUpper()));

            Assert.True(pageShown);
            Assert.Equal(before + 1, Controller.GlobalOptions.Logos.CustomDataSources.Count);
        }
    }
}
