/*
 * Edits an IDefaultImageOptions object through a file picker, a preview, size spinners and
 * checkboxes, and writes each change straight into Options. Options must be assigned before
 * UpdateControls is called or any handler fires, because every handler reads or writes it.
 * UpdateControls pushes Options into the controls, and the event handlers push user edits back.
 * When ratio is kept, changing one spinner recomputes the other from the stored sizes. If a chosen
 * file fails to load, the location reverts to previousImage and an error icon appears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public partial class DefaultImageControl : UserControl
    {
        /// <summary>
        /// Held by reference, so every handler mutates the caller's options object directly.
        /// </summary>
        private IDefaultImageOptions options; 
        /// <summary>
        /// Location stored before the last picker change; UpdateImagePreview restores it if the new
        /// file cannot be loaded, and it is null until the first change.
        /// </summary>
        private string previousImage;
        /// <summary>
        /// Set while one spinner's handler writes the other spinner, so the second handler returns
        /// at once instead of recomputing the first.
        /// </summary>
        private bool updating;

        public DefaultImageControl()
        {
            InitializeComponent();
            widthNumeric.Minimum = heightNumeric.Minimum = 1;
        }

        private int ImageHeight
        {
            get { return (int)heightNumeric.Value; }
            // Clamps into the spinner's range (1 to 5000 from the designer), because
            // NumericUpDown.Value throws outside Minimum..Maximum; for example, 6000 becomes 5000.
            set 
            {
                if (value < heightNumeric.Minimum) value = (int)heightNumeric.Minimum;
                if (value > heightNumeric.Maximum) value = (int)heightNumeric.Maximum;
                heightNumeric.Value = value; 
            }
        }

        private int ImageWidth
        {
            get { return (int)widthNumeric.Value; }
            set 
            {
                if (value < widthNumeric.Minimum) value = (int)widthNumeric.Minimum;
                if (value > widthNumeric.Maximum) value = (int)widthNumeric.Maximum;
                widthNumeric.Value = value; 
            }
        }

        public IDefaultImageOptions Options 
        { 
            get { return options; } 
            set { options = value; }
        }

        /// <summary>
        /// Shows or hides only the panel that holds the use-default-image checkbox.
        /// </summary>
        public bool ShowDefaultImage
        {
            get { return panel1.Visible; }
            set { panel1.Visible = value; }
        }

        /// <summary>
        /// Floors at 1 because GetNewSize truncates small results to 0.
        /// </summary>
        private int FixSize(int newSize)
        {
            return newSize < 1 ? 1 : newSize;
        }

        /// <summary>
        /// Scales otherSize by newSize/originalSize, rounding up when growing and truncating when
        /// shrinking; height 48→50 with width 30 gives 31.25→32, and 48→47 with width 50 gives
        /// 48.96→48.
        /// </summary>
        private int GetNewSize(int newSize, int originalSize, int otherSize)
        {
            float ratio = (float)newSize / (float)originalSize;
            float value = ratio * otherSize;
            return (int)(ratio > 1 ? Math.Ceiling(value) : value);
        }
        
        private void OnUseDefaultImageCheckedChanged(object sender, EventArgs e)
        {
            Options.UseDefaultImage = useDefaultImage.Checked;
        }

        /// <summary>
        /// Each assignment that changes a control raises its handler, which writes the same value
        /// back into Options.
        /// </summary>
        public void UpdateControls()
        {
            defaultImagePicker.FileName = Options.DefaultImageLocation;
            ImageHeight = Options.ImageHeight;
            ImageWidth = Options.ImageWidth;
            ratioCheckBox.Checked = Options.MaintainRatio;
            originalSizeCheckbox.Checked = Options.MaintainOriginalSize;
            useDefaultImage.Checked = Options.UseDefaultImage;

            UpdateImagePreview();
        }

        /// <summary>
        /// The old location is saved before it is overwritten so that a failed preview can revert
        /// to it.
        /// </summary>
        private void UpdateDefaultImageInformation()
        {
            previousImage = Options.DefaultImageLocation;
            Options.DefaultImageLocation = defaultImagePicker.FileName;
            UpdateImagePreview();
        }

        /// <summary>
        /// An empty location disposes and clears the preview; otherwise any load exception reverts
        /// both Options and the picker to previousImage and flags pictureBox1.
        /// </summary>
        private void UpdateImagePreview()
        {
            if (string.IsNullOrEmpty(Options.DefaultImageLocation))
            {
                if (pictureBox1.Image != null) pictureBox1.Image.Dispose();
                pictureBox1.Image = null;
                imageErrorProvider.Clear();
                return;
            }

            try
            {
                using (Image image = Image.FromFile(Options.DefaultImageLocation))
                {
                    // The preview is a fixed 96×96 copy, whatever the configured size; copying it
                    // lets the using block release the file that Image.FromFile holds open.
                    pictureBox1.Image = new Bitmap(image, 96, 96);
                    imageErrorProvider.Clear();
                }
            }
            catch (Exception)
            {
                Options.DefaultImageLocation = defaultImagePicker.FileName = previousImage;
                imageErrorProvider.SetError(pictureBox1, Resources.InvalidImage);
            }
        }

        private void DefaultImagePickerFileChanged()
        {
            UpdateDefaultImageInformation();
        }

        /// <summary>
        /// Reloads only when the picker text differs from the stored location, so leaving the
        /// picker unchanged keeps previousImage intact.
        /// </summary>
        private void OnDefaultImagePickerValidated(object sender, EventArgs e)
        {
            if (!string.Equals(Options.DefaultImageLocation, defaultImagePicker.FileName))
            {
                UpdateDefaultImageInformation();
            }
        }

        private void OnHeightNumericValueChanged(object sender, EventArgs e)
        {
            if (updating) return;
            
            if (Options.MaintainRatio)
            {
                updating = true;
                // Options.ImageHeight still holds the old height here, so it is the base of the
                // ratio; if height were stored first, the ratio would always be 1.
                int newWidth = GetNewSize(ImageHeight, Options.ImageHeight, Options.ImageWidth);
                ImageWidth = Options.ImageWidth = FixSize(newWidth);
                updating = false;
            }

            Options.ImageHeight = ImageHeight;
            UpdateImagePreview();
        }

        /// <summary>
        /// While the original size is kept, the ratio and size controls are disabled.
        /// </summary>
        private void OnOriginalSizeCheckboxCheckedChanged(object sender, EventArgs e)
        {
            bool isActive = originalSizeCheckbox.Checked;
            Options.MaintainOriginalSize = isActive;
            ratioCheckBox.Enabled = !isActive;
            widthNumeric.Enabled = !isActive;
            heightNumeric.Enabled = !isActive;

            UpdateImagePreview();
        }

        private void OnRatioCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            Options.MaintainRatio = ratioCheckBox.Checked;
        }

        private void OnWidthNumericValueChanged(object sender, EventArgs e)
        {
            if (updating) return;

            if (Options.MaintainRatio)
            {
                updating = true;
                // Mirrors the height handler: the old Options.ImageWidth is the base, and the
                // result is floored at 1 and written to both the spinner and Options.
                int newHeight = GetNewSize(ImageWidth, Options.ImageWidth, Options.ImageHeight);
                ImageHeight = Options.ImageHeight = FixSize(newHeight);
                updating = false;
            }
            
            Options.ImageWidth = ImageWidth;
            UpdateImagePreview();
        }

        /// <summary>
        /// Copies five values into the existing Options, leaving UseDefaultImage alone; the
        /// controls do not show them until UpdateControls runs.
        /// </summary>
        public void SetOptions(IDefaultImageOptions defaults)
        {
            Options.DefaultImageLocation = defaults.DefaultImageLocation;
            Options.ImageHeight = defaults.ImageHeight;
            Options.ImageWidth = defaults.ImageWidth;
            Options.MaintainRatio = defaults.MaintainRatio;
            Options.MaintainOriginalSize = defaults.MaintainOriginalSize;
        }
    }
}
