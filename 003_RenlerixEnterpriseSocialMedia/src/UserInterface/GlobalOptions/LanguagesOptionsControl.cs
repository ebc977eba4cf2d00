/*
 * Lets the user pick the UI language from a list that holds a "use system language" text entry at
 * index 0, followed by CultureInfo objects for twelve fixed two-letter culture names. Picking an
 * entry writes UseSystemCulture and CurrentCulture into the assigned LanguagesOptions. A red label
 * and an icon are shown when the pick differs from the UI language now running. Assigning Options
 * selects the matching entry, and that selection runs through the same handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class LanguagesOptionsControl : UserControl, IOptionsEditor
    {
        private readonly string[] availableCultures;
        private readonly string currentCultureLangName;
        private readonly string systemCultureFullName;
        private readonly string systemCultureLangName;
        private LanguagesOptions options;
        private IContainer components;
        private EdgeLabel edgeLabel1;
        private ListBox listBox;
        private Label label1;
        private PictureBox pictureBox1;

        public LanguagesOptionsControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
            availableCultures = new[] {"ar", "de", "en", "es", "fr", "he", "hi", "it", "ja", "ko", "pt", "ru"};
            // The cultures are read once, here, so later changes to the thread cultures are not
            // seen. For example, a system culture of "de-DE" gives "de" and the display name
            // "German".
            CultureInfo systemCulture = CultureInfo.CurrentCulture;
            systemCultureLangName = systemCulture.TwoLetterISOLanguageName;
            systemCultureFullName = CultureInfo.GetCultureInfo(systemCulture.TwoLetterISOLanguageName).EnglishName;
            // The language the program is showing now, which every pick is compared against to
            // decide on the warning.
            currentCultureLangName = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            BuildLanguagesListBox();
        }

        public IOptions Options
        {
            get { return options; }
            set
            {
                if (!(value is LanguagesOptions)) return;
                options = value as LanguagesOptions;
                UpdateControls();
            }
        }

        private void BuildLanguagesListBox()
        {
            listBox.Items.Clear();
            // Index 0 is a plain string, and its type is what marks it as the system entry for the
            // selection handler.
            listBox.Items.Add(string.Format(Resources.UseSystemLanguageText, systemCultureFullName));
            foreach (var cultureName in availableCultures)
            {
                listBox.Items.Add(CultureInfo.GetCultureInfo(cultureName));
            }
        }

        private void ListBoxFormat(object sender, ListControlConvertEventArgs e)
        {
            var culture = e.ListItem as CultureInfo;
            // Only CultureInfo items are reformatted, so "de" shows as "Deutsch (German)" and the
            // string entry shows as is.
            if (culture == null) return;
            e.Value = string.Format("{0} ({1})", culture.NativeName, culture.EnglishName);
        }

        private void ListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            var culture = listBox.SelectedItem as CultureInfo;
            // Any selection that is not a CultureInfo, no selection included, means "use system
            // language". The warning then shows when the system language differs from the UI
            // language in use.
            if (culture == null)
            {
                ShowWarning(!systemCultureLangName.EqualsIgnoreCase(currentCultureLangName));
                options.UseSystemCulture = true;
                return;
            }
            options.UseSystemCulture = false;
            options.CurrentCulture = culture.Name;
            // The listed cultures are neutral two-letter names, so picking "fr" while the UI runs
            // in "en" shows the warning.
            ShowWarning(!currentCultureLangName.EqualsIgnoreCase(culture.Name));
        }

        private void ShowWarning(bool b)
        {
            label1.Visible = b;
            pictureBox1.Visible = b;
        }

        private void UpdateControls()
        {
            // Setting the selection raises SelectedIndexChanged, so the handler writes the same
            // values back and sets the warning. GetCultureInfo throws for a name it does not know,
            // and a known culture that is not in the list, such as "en-US", matches no item.
            if (options.UseSystemCulture)
            {
                listBox.SelectedIndex = 0;
                return;
            }
            listBox.SelectedItem = CultureInfo.GetCultureInfo(options.CurrentCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (LanguagesOptionsControl));
            edgeLabel1 = new EdgeLabel();
            listBox = new ListBox();
            label1 = new Label();
            pictureBox1 = new PictureBox();
            ((ISupportInitialize) pictureBox1).BeginInit();
            SuspendLayout();

            resources.ApplyResources(edgeLabel1, "edgeLabel1");
            edgeLabel1.Name = "edgeLabel1";

            resources.ApplyResources(listBox, "listBox");
            listBox.FormattingEnabled = true;
            listBox.Name = "listBox";
            listBox.SelectedIndexChanged += ListBoxSelectedIndexChanged;
            listBox.Format += ListBoxFormat;

            resources.ApplyResources(label1, "label1");
            label1.ForeColor = Color.Red;
            label1.Name = "label1";

            pictureBox1.Image = Resources.warning;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pictureBox1);
            Controls.Add(label1);
            Controls.Add(listBox);
            Controls.Add(edgeLabel1);
            Name = "LanguagesOptionsControl";
            ((ISupportInitialize) pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Explicit interface member that forwards to the control's own Visible property.
        /// </summary>
        bool IOptionsEditor.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }
    }
}
