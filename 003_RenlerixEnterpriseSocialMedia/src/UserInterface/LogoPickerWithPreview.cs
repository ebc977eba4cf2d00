/*
 * Lets the user pick an image file, shows it as a 20×20 thumbnail, and opens an ImagePreviewPopup
 * at 128×128 while the pointer is over the thumbnail. Every file change goes through SetPreview.
 * When the file cannot be loaded as an image, the picker is set back to previousImage, and the
 * reverting flag makes the FileChanged handler ignore changes during that reset. The reading
 * direction of the current UI culture decides which side of the control the popup opens on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public class LogoPickerWithPreview : UserControl
    {
        private static readonly Size PopupImageSize = new Size(128, 128);
        private readonly ImagePreviewPopup popup;
        /// <summary>
        /// Holds the last file name that loaded, or the name in place before an ImageLocation
        /// assignment; SetPreview reverts to this value.
        /// </summary>
        private string previousImage;
        private bool reverting;
        private readonly bool rightToLeft;
        private IContainer components;
        private Label label1;
        private FilePickerControl filePickerControl1;
        private PictureBox pictureBox1;
        private Panel panel1;
        private Panel panel3;
        private Panel panel2;

        public LogoPickerWithPreview()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
            rightToLeft = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;
            popup = new ImagePreviewPopup(rightToLeft);
        }

        /// <summary>
        /// Subscribers attach straight to the picker's FileChanged, so the reverting flag does not
        /// filter what they receive.
        /// </summary>
        public event Action ImageLocationChanged
        {
            add
            { 
                filePickerControl1.FileChanged += value;
            }
            remove
            {
                filePickerControl1.FileChanged -= value;
            }
        }

        [Category("My Properties")]
        [Description("Text belonging to the label")]
        [DisplayName("Title Text")]
        [Localizable(true)]
        public string Title
        {
            get
            {
                return label1.Text;
            }
            set
            {
                label1.Text = value;
            }
        }

        public string ImageLocation
        {
            get
            {
                return filePickerControl1.FileName;
            }
            set
            {
                // The old name is saved before assigning, so a value that fails to load can be
                // reverted.
                previousImage = filePickerControl1.FileName;
                filePickerControl1.FileName = value;
                SetPreview(value);
            }
        }

        public int TextWidth
        {
            get
            {
                return panel2.Width;
            }
            set
            {
                panel2.Width = value;
            }
        }

        private void FilePickerControl1FileChanged()
        {
            if(reverting)
            {
                return;
            }
            SetPreview(filePickerControl1.FileName);
        }

        private void PictureBox1MouseEnter(object sender, EventArgs e)
        {
            string fileName = filePickerControl1.FileName;
            // SetPreview may revert the picker, so the file name is read again before showing the
            // popup; an empty name shows nothing.
            SetPreview(fileName);
            fileName = filePickerControl1.FileName;
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // The anchor is the thumbnail in right-to-left layouts and the label otherwise; the
            // control's width is passed so left-to-right popups open past its right edge.
            popup.ShowPreview(fileName, PointToScreen(rightToLeft ? pictureBox1.Location : label1.Location), PopupImageSize, Size.Width);
            Parent.Focus();
        }

        private void PictureBox1MouseLeave(object sender, EventArgs e)
        {
            popup.HidePreview();
        }

        private void SetImage(Image image, string location)
        {
            // The previous thumbnail is disposed before the new image, or null, replaces it.
            if (pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
            }
            pictureBox1.Image = image;
            previousImage = location;
        }

        private void SetPreview(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                SetImage(null, value);
                return;
            }
            try
            {
                using (Image image = Image.FromFile(value))
                {
                    // The loaded file is released at the end of the using block, keeping only the
                    // 20×20 copy.
                    SetImage(new Bitmap(image, 20, 20), value);
                }
            }
            catch (Exception)
            {
                reverting = true;
                filePickerControl1.FileName = previousImage;
                reverting = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(LogoPickerWithPreview));
            label1 = new Label();
            filePickerControl1 = new FilePickerControl();
            pictureBox1 = new PictureBox();
            panel1 = new Panel();
            panel3 = new Panel();
            panel2 = new Panel();
            ((ISupportInitialize)pictureBox1).BeginInit();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // filePickerControl1
            // 
            resources.ApplyResources(filePickerControl1, "filePickerControl1");
            filePickerControl1.FileName = "";
            filePickerControl1.Filter = "";
            filePickerControl1.Name = "filePickerControl1";
            filePickerControl1.FileChanged += FilePickerControl1FileChanged;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            pictureBox1.MouseEnter += PictureBox1MouseEnter;
            pictureBox1.MouseLeave += PictureBox1MouseLeave;
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(panel3);
            panel1.Controls.Add(panel2);
            panel1.Name = "panel1";
            // 
            // panel3
            // 
            resources.ApplyResources(panel3, "panel3");
            panel3.Controls.Add(filePickerControl1);
            panel3.Controls.Add(pictureBox1);
            panel3.Name = "panel3";
            // 
            // panel2
            // 
            resources.ApplyResources(panel2, "panel2");
            panel2.Controls.Add(label1);
            panel2.Name = "panel2";
            // 
            // LogoPickerWithPreview
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "LogoPickerWithPreview";
            ((ISupportInitialize)pictureBox1).EndInit();
            panel1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
