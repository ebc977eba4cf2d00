/*
 * Lets the user edit six logo image locations and the custom data source list held by one
 * LogosOptions object, which is changed in place so the caller sees edits through the object it
 * assigned. Assigning Options loads every picker and the list control from that object. After
 * that, any picker change copies all six picker locations back, and the list control's Added and
 * Removed events add to or remove from the same CustomDataSources collection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    /// <summary>
    /// Edits the logo of each source type and the list of custom data sources.
    /// </summary>
    public class LogosOptionsControl : UserControl, IOptionsEditor
    {
        /// <summary>
        /// Stays null until Options receives a LogosOptions, and every handler reads it without a
        /// check, so Options must be assigned before the user can touch a picker or the list.
        /// </summary>
        private LogosOptions options;
        private IContainer components;
        private EdgeLabel logosLabel;
        private LogoPickerWithPreview twitterPicker;
        private LogoPickerWithPreview facebookPicker;
        private LogoPickerWithPreview rssPicker;
        private LogoPickerWithPreview youTooPicker;
        private LogoPickerWithPreview instagramPicker;
        private LogoPickerWithPreview moderatorPicker;
        private EdgeLabel customLabel;
        private CustomDataSourcesListControl customDataSources;

        public LogosOptionsControl()
        {
            InitializeComponent();
            // Set after InitializeComponent so that child controls that take their font from the
            // parent pick up the application font.
            Font = ApplicationFont.Font;
            // The titles come from the resources at run time, not from InitializeComponent.
            twitterPicker.Title = Resources.TwitterText;
            facebookPicker.Title = Resources.FacebookText;
            rssPicker.Title = Resources.RssText;
            youTooPicker.Title = Resources.YouTooText;
            instagramPicker.Title = Resources.InstagramText;
            moderatorPicker.Title = Resources.ModeratorUser;
        }

        public IOptions Options
        {
            get { return options; }
            set
            {
                // Values of another options type are ignored.
                if (!(value is LogosOptions)) return;
                // A null value also fails the type check above, so once options are set this
                // setter can't clear them.
                options = value as LogosOptions;
                UpdateControls();
            }
        }

        private void CustomDataSourceAdded(CustomDataSource source)
        {
            // Raised by the list control's Added event, which InitializeComponent wires.
            options.CustomDataSources.Add(source);
        }

        private void CustomDataSourceRemoved(CustomDataSource source)
        {
            options.CustomDataSources.Remove(source);
        }

        /// <summary>
        /// Every picker shares this handler and writes all six locations back.
        /// </summary>
        private void LogoChanged()
        {
            // All six are written whatever picker fired, so the handler needs no sender and the
            // options always mirror every picker.
            options.TwitterLogoLocation = twitterPicker.ImageLocation;
            options.FacebookLogoLocation = facebookPicker.ImageLocation;
            options.RssLogoLocation = rssPicker.ImageLocation;
            options.YouTooLogoLocation = youTooPicker.ImageLocation;
            options.InstagramLogoLocation = instagramPicker.ImageLocation;
            options.ModeratorLogoLocation = moderatorPicker.ImageLocation;
        }

        /// <summary>
        /// The handlers are detached while the pickers load, so loading writes nothing back.
        /// </summary>
        private void UpdateControls()
        {
            // Without this, each ImageLocation assignment below could fire LogoChanged and write
            // half-loaded values over the options being loaded.
            SetHandlers(false);
            twitterPicker.ImageLocation = options.TwitterLogoLocation;
            facebookPicker.ImageLocation = options.FacebookLogoLocation;
            rssPicker.ImageLocation = options.RssLogoLocation;
            youTooPicker.ImageLocation = options.YouTooLogoLocation;
            instagramPicker.ImageLocation = options.InstagramLogoLocation;
            moderatorPicker.ImageLocation = options.ModeratorLogoLocation;
            // The list controls edit the sources in place, so only additions and removals need
            // handlers.
            customDataSources.DataSources = options.CustomDataSources;
            SetHandlers(true);
        }

        private void SetHandlers(bool attach)
        {
            // Same six pickers as LogoChanged; a new picker must be added to this array,
            // LogoChanged, UpdateControls and InitializeComponent.
            foreach (var picker in new[] {twitterPicker, facebookPicker, rssPicker, youTooPicker, instagramPicker, moderatorPicker})
            {
                // Removing before adding keeps at most one subscription per picker, however many
                // times UpdateControls runs.
                picker.ImageLocationChanged -= LogoChanged;
                if (attach) picker.ImageLocationChanged += LogoChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fixed stack takes 20 for the logos label, 6 × 28 = 168 for the pickers and 20 for
        /// the custom label, 208 in all. At the initial 460 height that leaves 252 for the
        /// fill-docked list.
        /// </summary>
        private void InitializeComponent()
        {
            logosLabel = new EdgeLabel();
            twitterPicker = new LogoPickerWithPreview();
            facebookPicker = new LogoPickerWithPreview();
            rssPicker = new LogoPickerWithPreview();
            youTooPicker = new LogoPickerWithPreview();
            instagramPicker = new LogoPickerWithPreview();
            moderatorPicker = new LogoPickerWithPreview();
            customLabel = new EdgeLabel();
            customDataSources = new CustomDataSourcesListControl();
            SuspendLayout();

            logosLabel.Dock = DockStyle.Top;
            logosLabel.Height = 20;
            logosLabel.Name = "logosLabel";
            logosLabel.Text = "Logos";

            foreach (var picker in new[] {twitterPicker, facebookPicker, rssPicker, youTooPicker, instagramPicker, moderatorPicker})
            {
                picker.Dock = DockStyle.Top;
                picker.Height = 28;
            }
            twitterPicker.Name = "twitterPicker";
            facebookPicker.Name = "facebookPicker";
            rssPicker.Name = "rssPicker";
            youTooPicker.Name = "youTooPicker";
            instagramPicker.Name = "instagramPicker";
            moderatorPicker.Name = "moderatorPicker";

            customLabel.Dock = DockStyle.Top;
            customLabel.Height = 20;
            customLabel.Name = "customLabel";
            customLabel.Text = "Custom Data Sources";

            customDataSources.Dock = DockStyle.Fill;
            customDataSources.Name = "customDataSources";
            customDataSources.Added += CustomDataSourceAdded;
            customDataSources.Removed += CustomDataSourceRemoved;

            AutoScaleMode = AutoScaleMode.Font;
            // Docked controls are laid out from the last added, so the fill control goes first.
            Controls.Add(customDataSources);
            Controls.Add(customLabel);
            Controls.Add(moderatorPicker);
            Controls.Add(instagramPicker);
            Controls.Add(youTooPicker);
            Controls.Add(rssPicker);
            Controls.Add(facebookPicker);
            Controls.Add(twitterPicker);
            Controls.Add(logosLabel);
            Name = "LogosOptionsControl";
            Size = new System.Drawing.Size(480, 460);
            ResumeLayout(false);
        }
    }
}
