/*
 * Shows an image in a borderless, topmost popup beside a screen point, and hides it after ten
 * seconds or on request. ShowPreview loads the file only when the path differs from the last one
 * and caches the scaled bitmap. SetProperties makes that bitmap the BaseImage, RefreshView clones
 * it into BackgroundImage, and UpdateFormDisplay pushes the clone to the window through
 * UpdateLayeredWindow with per-pixel alpha. The cached bitmap, BaseImage and BackgroundImage are
 * each disposed when replaced, and any exception while showing hides the popup.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Common.UserInterface;
using Renlerix.Enterprise.SocialMedia.Properties;
using Microsoft.Win32;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public class ImagePreviewPopup : Form
    {
        private const int AutoHideInterval = 10 * 1000; // 10 seconds
        private readonly bool rightToLeft;
        private readonly Timer timer;
        /// <summary>
        /// Scaled copy of the image at cachedValue; it is replaced, and the old one disposed, only
        /// when a different path is shown.
        /// </summary>
        private Bitmap cachedBitmap;

        private string cachedValue;
        private System.ComponentModel.IContainer components;

        public ImagePreviewPopup(bool isRightToLeft = false)
        {
            InitializeComponent();
            ShowInTaskbar = false;
            ShowIcon = false;
            Font = ApplicationFont.Font;
            rightToLeft = isRightToLeft;

            // A Windows Forms timer, so TimerTick runs on the UI thread; ShowPreview enables it
            // and HidePreview disables it.
            timer = new Timer
                    {
                        Interval = AutoHideInterval
                    };

            timer.Tick += TimerTick;
        }

        /// <summary>
        ///   Gets or sets whether the preview window is currently showing.
        /// </summary>
        public bool Showing
        {
            get;
            private set;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cParams = base.CreateParams;
                // ORs an extra extended style bit into the base flags, keeping the styles the base
                // form already sets; UpdateFormDisplay draws the window through
                // UpdateLayeredWindow.
                cParams.ExStyle |= 0x80000;
                return cParams;
            }
        }

        private Bitmap BaseImage
        {
            get;
            set;
        }

        /// <summary>
        ///   Hides the window showing the current preview.
        /// </summary>
        public void HidePreview()
        {
            timer.Enabled = false;
            Showing = false;
            Hide();
        }

        /// <summary>
        ///   Display a preview of the specified image.
        /// </summary>
        /// <param name="value">Path of the image to preview.</param>
        /// <param name="pointToScreen">Screen point next to which the preview is displayed.</param>
        public void ShowPreview(string value, Point pointToScreen, Size imageSize, int width, bool retainAspect = false)
        {
            try
            {
                // A null value throws here and ends in the catch, which hides the popup; the same
                // path reuses the cached bitmap even if imageSize or retainAspect differ from the
                // earlier call.
                if (!value.Equals(cachedValue))
                {
                    using (Image image = Image.FromFile(value))
                    {
                        cachedValue = value;

                        if (cachedBitmap != null)
                        {
                            cachedBitmap.Dispose();
                        }

                        // Without retainAspect, the image is stretched to exactly imageSize; the
                        // source Image is disposed at the end of the using block, so the cache
                        // must hold its own bitmap.
                        cachedBitmap = retainAspect
                                       ? image.GetThumbnail(imageSize) as Bitmap
                                       : new Bitmap(image, imageSize);
                    }
                }

                // Example: pointToScreen (400, 300) with width 250 gives (650, 245); with
                // rightToLeft, the same point gives (265, 245).
                int x = rightToLeft
                        ? pointToScreen.X - 135
                        : pointToScreen.X + width;
                Location = new Point(x, pointToScreen.Y - 55);

                SetProperties(cachedBitmap);
                RefreshView();

                timer.Enabled = true;
                Showing = true;
                Show();
            }
            catch (Exception)
            {
                HidePreview();
            }
        }

        /// <summary>
        ///   Replaces the background image with a copy of the base image.
        /// </summary>
        private void OverlayProductInformation()
        {
            if (BackgroundImage != null)
            {
                BackgroundImage.Dispose();
            }

            // BackgroundImage gets its own clone, so disposing or replacing BaseImage in
            // SetProperties does not dispose the image the form is showing.
            BackgroundImage = (Bitmap)BaseImage.Clone();
        }

        /// <summary>
        ///   Refreshes the display window.
        /// </summary>
        private void RefreshView()
        {
            OverlayProductInformation();
            UpdateFormDisplay(BackgroundImage);
        }

        /// <summary>
        ///   Sets the base image, disposing the previous one.
        /// </summary>
        private void SetProperties(Bitmap image)
        {
            // When the same bitmap is shown again it must not be disposed, since it is about to be
            // the BaseImage.
            if (BaseImage == image)
            {
                return;
            }

            if (BaseImage != null)
            {
                BaseImage.Dispose();
            }

            BaseImage = image;
        }

        /// <summary>
        ///   Handles hiding the preview after the timeout.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            HidePreview();
        }

        private void UpdateFormDisplay(Image backgroundImage)
        {
            try
            {
                IntPtr screenDc = TransparencyApi.GetDC(IntPtr.Zero);
                IntPtr memDc = TransparencyApi.CreateCompatibleDC(screenDc);
                // The window's drawn size comes from this bitmap, not from ClientSize; the HBITMAP
                // is built with a zero ARGB background, so transparent pixels stay transparent.
                var bitmap = new Bitmap(backgroundImage);
                IntPtr hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                IntPtr oldBitmap = TransparencyApi.SelectObject(memDc, hBitmap);

                var size = new Size(bitmap.Size.Width, bitmap.Size.Height);
                var pointSource = new Point(0, 0);
                var topPos = new Point(Left, Top);

                // Constant alpha 255 leaves the bitmap's per-pixel alpha as the only source of
                // transparency.
                var blend = new TransparencyApi.BlendFunction
                            {
                                BlendOp = TransparencyApi.AcSrcOver,
                                BlendFlags = 0x00,
                                SourceConstantAlpha = 255,
                                AlphaFormat = TransparencyApi.AcSrcAlpha
                            };
                TransparencyApi.UpdateLayeredWindow(Handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, TransparencyApi.UlwAlpha);
                bitmap.Dispose();

                TransparencyApi.ReleaseDC(IntPtr.Zero, screenDc);
                // The original bitmap is selected back into the memory DC before the HBITMAP is
                // deleted, because GDI objects should not be deleted while selected into a DC.
                if (hBitmap != IntPtr.Zero)
                {
                    TransparencyApi.SelectObject(memDc, oldBitmap);
                    TransparencyApi.DeleteObject(hBitmap);
                }

                TransparencyApi.DeleteDC(memDc);
            }
            catch
            {
                // Do nothing if we're failing to use TransparentLayeredWindow, since we're just previewing anyways.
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

        /// <summary>
        /// The manual start position lets the Location set in ShowPreview take effect.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ImagePreviewPopup
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(128, 128);
            FormBorderStyle = FormBorderStyle.None;
            Name = "ImagePreviewPopup";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "ImagePreviewPopup";
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
