/*
 * Edits the image repository settings of a GlobalPlaybackOptions: an auto-clean flag with an hour
 * interval, and large-image downloads. UpdateControls loads the settings from options, and the
 * checkbox and spinner handlers write them straight back. The folder is not written back here;
 * FolderName and FolderChanged expose the picker to the caller, which also shows or clears the
 * access error. Options must be set before UpdateControls runs or any handler fires.
 */
using System;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public partial class ImageRepositoryControl : UserControl
    {
        private GlobalPlaybackOptions options;

        public ImageRepositoryControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscriptions go straight to the picker's own event, so handlers are attached to the
        /// picker itself.
        /// </summary>
        public event Action FolderChanged
        {
            add { FolderPicker.FolderChanged += value; }
            remove { FolderPicker.FolderChanged -= value; }
        }

        public MivaTro.Enterprise.Infrastructure.UserInterface.FolderPickerControl FolderPicker
        {
            get { return imageRepositoryFolderPicker; }
        }

        public string FolderName
        {
            get { return FolderPicker.FolderName; }
            set { FolderPicker.FolderName = value; }
        }

        public GlobalPlaybackOptions Options
        {
            get { return options; }
            set { options = value; }
        }

        private void autoCleanImageInetrval_ValueChanged(object sender, EventArgs e)
        {
            // The spinner's decimal, 1 to 48 from the designer, is stored as a double.
            options.AutoCleanImageRepositoryInterval = (double)autoCleanImageInterval.Value;
        }

        private void autoCleanImageCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            options.AutoCleanImageRepository = autoCleanImageCheckBox.Checked;
            // The interval can be edited only while auto-clean is on.
            autoCleanImageInterval.Enabled = autoCleanImageCheckBox.Checked; 
        }

        public void SetError() 
        {
            // Puts the resource message beside the folder picker; ClearError removes every error
            // on this control.
            errorProvider1.SetError(FolderPicker, Resources.FolderCannotBeAccessedError);
        }

        public void ClearError()
        {
            errorProvider1.Clear();
        }

        public void UpdateControls()
        {
            imageRepositoryFolderPicker.FolderName = options.ImageRepositoryLocation;
            // Values outside 1 to 48 make NumericUpDown throw; a changed value also raises the
            // handler, which writes the same value back.
            autoCleanImageInterval.Value = (decimal)options.AutoCleanImageRepositoryInterval;
            autoCleanImageCheckBox.Checked = options.AutoCleanImageRepository;
            autoCleanImageInterval.Enabled = autoCleanImageCheckBox.Checked;
            downloadLargeImagesCheckBox.Checked = options.DownloadLargeImages;
        }

        private void OnDownloadLargeImagesCheckedChanged(object sender, EventArgs e)
        {
            options.DownloadLargeImages = downloadLargeImagesCheckBox.Checked;
        }
    }
}
