using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions;
using Xunit;
using static Shout.Tests.SocialMedia.ShoutSession;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// Preferences (OptionsEditorForm and GlobalOptionsEditorFormController): filters imported
    /// from a .txt file, find/replace, offline mode and the tab font, applied on OK.
    /// </summary>
    public class PreferencesTests
    {
        // Each page's edit reaches the workers on OK: the imported words filter posts, the pair
        // rewrites post text, offline mode stops authentication and the tab font is set.
        [Fact]
        public void PreferencesAppliedOnOk()
        {
            var window = ShoutSession.Start();
            var app = window.Controller.ApplicationController;
            var words = Path.Combine(Path.GetTempPath(), "appdata-filters.txt");
            File.WriteAllLines(words, new[] {"spoiler", "", "rumour"});
            app.AccountAuthenticationManager.Add(AuthenticatedAccountFactory.Create("anchor", SocialMediaDataSourceType.TwitterAccount),
                new AuthenticationTokens {Token = "tok", TokenSecret = "sec"});

            Preferences(window, form =>
            {
                Page<FiltersOptionsControl>(form, p => ImportFile(words, () => Find<ToolStrip>(p).Items["importButton"].PerformClick()));
                Page<FindReplaceOptionsControl>(form, p =>
                {
                    Find<ToolStrip>(p).Items["addButton"].PerformClick();
                    var pair = (FindReplacePair)Find<ListView>(p).Items[0].Tag;
                    pair.Find = "colour";
                    pair.Replace = "color";
                });
                Page<InternetOptionsControl>(form, p =>
                {
                    Assert.Equal(1, ShoutSession.WithDialog<MessageBoxOptionForm>(() => Find<CheckBox>(p).Checked = true, f => f.Close()));
                    form.Enabled = true; // as Edit does, for the next page
                });
                Page<GlobalPlaybackOptionsControl>(form, p => Find<ComboBox>(p, "tabLayoutComboBox").SelectedItem = TabLayout.ModeratorOnly);
                Page<AppearanceOptionsControl>(form, p => PickFontSize14(Find<FontPickerControl>(p)));
            }, "okButton");

            Assert.Equal(new[] {"spoiler", "rumour"}, app.FilterManager.GetCopyOfAll().Select(w => w.Word));
            Assert.True(app.FilterManager.FilterThis(new UserPost {Text = "No SPOILERS please", User = "fan"}));
            var post = new UserPost {Text = "Colour me"};
            app.FindReplaceManager.FindAndReplaceInPost(post);
            Assert.Equal("color me", post.Text);
            Assert.True(app.OfflineMode);
            Assert.Null(app.AccountController.GetAuthenticator("anchor", false, SocialMediaDataSourceType.TwitterAccount));
            Assert.Equal(14f, window.Controller.GlobalOptions.Appearance.TabAppearance.Font.Size);
            Assert.Equal(14f, Find<TabControl>(window).Font.Size);
            Assert.Equal(TabLayout.ModeratorOnly, window.Controller.GlobalOptions.Playback.TabLayout);

            // A second showing shows what OK kept. The folder checks that each showing starts
            // answer on pool threads, also while the page has no handle (the form closed): the
            // answer is taken and nothing is thrown, which would end the program (the test host
            // only swallows it).
            GlobalPlaybackOptionsControl playback = null;
            Preferences(window, form =>
            {
                Page<GlobalPlaybackOptionsControl>(form, p => Assert.Equal(TabLayout.ModeratorOnly, Find<ComboBox>(p, "tabLayoutComboBox").SelectedItem));
                Page<FiltersOptionsControl>(form, p => Assert.Equal(2, Find<ListView>(p).Items.Count));
                playback = Find<GlobalPlaybackOptionsControl>(form);
            }, "okButton");
            var answer = (Action<string, bool, bool>)Delegate.CreateDelegate(typeof(Action<string, bool, bool>), playback, "TryAccessCallback");
            var folder = Path.Combine(Path.GetTempPath(), "checked-images");
            var check = Task.Run(() => answer(folder, true, true));
            Assert.True(WaitFor(() => check.IsCompleted));
            Assert.Null(check.Exception);
            Assert.Equal(folder, ((GlobalPlaybackOptions)playback.Options).OutputImageLocation);
            window.Dispose();
        }

        // Cancel drops every edit: the pages worked on copies, so the filter list stays empty.
        [Fact]
        public void CancelLeavesFiltersUnchanged()
        {
            var window = ShoutSession.Start();
            var words = Path.Combine(Path.GetTempPath(), "appdata-filters.txt");
            File.WriteAllLines(words, new[] {"spoiler"});

            Preferences(window, form => Page<FiltersOptionsControl>(form,
                p => ImportFile(words, () => Find<ToolStrip>(p).Items["importButton"].PerformClick())), "cancelButton");

            Assert.Empty(window.Controller.ApplicationController.FilterManager.GetCopyOfAll());
            Assert.Empty(window.Controller.GlobalOptions.Filters.Words);
            window.Dispose();
        }

        // Appearance: every part can be reached at the dialog's size, also after the page was left
        // scrolled and shown again; the Output list's font, text colour and line count are shown
        // again on the next showing, and the tab's output list is drawn with them.
        [Fact]
        public void AppearancePartsCanBeReachedAndOutputListSettingsAreKept()
        {
            using (var services = TabMaker.StartServices())
            using (var window = ShoutSession.Start())
            {
                services.Add(new SocialServices.Post { Service = "rss", Account = "news", Id = "1", Text = "Tonight", Created = DateTime.UtcNow });
                var app = window.Controller.ApplicationController;
                var page = TabMaker.AddTab(window, "Looks", TabMaker.AddRssAccount(app, "News", "http://feeds.example.com/news.rss"));
                TabMaker.Settle(page, () => page.Controller.MoveToOutput(new[] { TabMaker.Input(page, "Tonight") }, page.NextOutputIndex()));

                Preferences(window, form => Page<AppearanceOptionsControl>(form, p =>
                {
                    AssertPartsCanBeReached(p);
                    Page<GpiOptionsControl>(form, g => { });
                    Page<AppearanceOptionsControl>(form, AssertPartsCanBeReached);
                    var output = Find<ListAppearanceControl>(p, "outputAppearance");
                    PickFontSize14(Find<FontPickerControl>(output));
                    var textColor = Find<ColorPickerControl>(output, "textColorPicker");
                    WithDialog<Form>(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Label>(textColor), new object[] { EventArgs.Empty }), f =>
                    {
                        if (f == form) return;
                        ((ColorDialog)typeof(ColorPickerControl).GetField("colorDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(textColor)).Color = Color.Red;
                        Find<Button>(f, null, b => b.Text == "OK").PerformClick();
                    });
                    Find<NumericUpDown>(output).Value = 4;
                }), "okButton");

                Preferences(window, form => Page<AppearanceOptionsControl>(form, p =>
                {
                    var output = Find<ListAppearanceControl>(p, "outputAppearance");
                    Assert.Equal(14f, Find<FontPickerControl>(output).FontValue.Size);
                    Assert.Equal(Color.Red.ToArgb(), Find<ColorPickerControl>(output, "textColorPicker").Color.ToArgb());
                    Assert.Equal(4, output.LineCount);
                }), "cancelButton");

                var list = Find<ListView>(page.Tab, "outputView");
                Assert.Equal(14f, list.Font.Size);
                Assert.True(list.Items[0].Bounds.Height > 4 * list.Font.Height);
                window.Show();
                window.Location = Point.Empty;
                Assert.True(WaitFor(() =>
                {
                    var row = list.RectangleToScreen(list.Items[0].Bounds);
                    using (var screen = new Bitmap(row.Width, row.Height))
                    {
                        using (var graphics = Graphics.FromImage(screen)) graphics.CopyFromScreen(row.Location, Point.Empty, row.Size);
                        return Enumerable.Range(0, row.Width).Any(x => Enumerable.Range(0, row.Height).Any(y => screen.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()));
                    }
                }, 5000));
            }
        }

        /// <summary>
        /// Each part of the Appearance page, scrolled into view, lies whole in the page with its
        /// Reset button: its heading at its top, each label at the left of the box of its name
        /// (backColorLabel beside backColorPicker), and no control over another.
        /// </summary>
        private static void AssertPartsCanBeReached(AppearanceOptionsControl page)
        {
            var parts = page.Controls.Cast<Control>().ToList();
            Assert.All(parts, part => Assert.Single(parts, o => o.Bounds.IntersectsWith(part.Bounds)));
            foreach (var part in parts)
            {
                page.ScrollControlIntoView(part);
                var shown = page.RectangleToScreen(page.DisplayRectangle);
                shown.Intersect(page.RectangleToScreen(page.ClientRectangle));
                var controls = part.Controls.Cast<Control>().ToList();
                Assert.All(controls, c => Assert.True(shown.Contains(part.RectangleToScreen(c.Bounds)), part.Name + "." + c.Name));
                Assert.All(controls, c => Assert.Single(controls, o => o.Bounds.IntersectsWith(c.Bounds)));
                var heading = Find<EdgeLabel>(part);
                Assert.All(controls.Where(c => c != heading), c => Assert.True(c.Top >= heading.Bottom));
                foreach (var label in controls.OfType<Label>().Where(l => l.Name != "previewValueLabel"))
                {
                    var box = controls.Where(c => c.Left >= label.Right && c.Top < label.Bottom && c.Bottom > label.Top).OrderBy(c => c.Left).First();
                    Assert.StartsWith(label.Name.Replace("Label", ""), box.Name);
                }
            }
        }

        /// <summary>
        /// Opens the picker's font dialog with its button and chooses size 14 there.
        /// </summary>
        private static void PickFontSize14(FontPickerControl picker)
        {
            WithDialog<Form>(() => Find<Button>(picker).PerformClick(), f =>
            {
                var sizes = Find<ListBox>(f, null, l => l.Items.Cast<object>().Any(i => i.ToString() == "14"));
                if (sizes == null) return;
                sizes.SelectedIndex = sizes.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "14");
                Find<Button>(f, null, b => b.Text.Replace("&", "") == "OK").PerformClick();
            });
        }

        private static void Preferences(MainWindow window, Action<OptionsEditorForm> work, string button)
        {
            TabsTests.Edit(() => window.Controller.ShowPreferences(), work, button);
        }

        /// <summary>
        /// Shows the page as its entry in the menu list does, then works it.
        /// </summary>
        private static void Page<T>(OptionsEditorForm form, Action<T> work) where T : Control
        {
            var page = Find<T>(form);
            form.SelectOption(((IOptionsEditor)page).Options.Name);
            work(page);
        }

        /// <summary>
        /// Runs the action and picks the file in the open-file dialog it shows.
        /// </summary>
        private static void ImportFile(string file, Action action)
        {
            ShoutSession.WithDialog<Form>(action, form =>
            {
                var name = Find<ComboBox>(form, null, c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name == null) return;
                name.Text = file;
                Find<Button>(form, null, b => b.Text.Replace("&", "") == "Open").PerformClick();
            });
        }
    }
}
