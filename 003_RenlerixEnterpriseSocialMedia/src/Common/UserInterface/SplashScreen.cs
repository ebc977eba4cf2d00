using System.Drawing;
using System.Windows.Forms;

namespace Renlerix.Enterprise.SocialMedia.Common.UserInterface
{
    /// <summary>
    /// A borderless window that shows a base image with the product information drawn over it.
    /// SetProperties supplies the image and texts each time the splash is shown, and
    /// OverlayProductInformation draws them into BackgroundImage. A click hides the splash.
    /// </summary>
    public abstract class SplashScreen : Form
    {
        protected SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackgroundImageLayout = ImageLayout.None;
            Click += (sender, e) => Hide();
        }

        /// <summary>
        /// The image without any text, which the overlay copies before drawing.
        /// </summary>
        protected Image BaseImage { get; set; }

        protected abstract void SetProperties();

        protected abstract void OverlayProductInformation();

        /// <summary>
        /// Shows the splash in the middle of the primary screen's working area.
        /// </summary>
        public void ShowCentered()
        {
            SetProperties();
            ClientSize = BaseImage.Size;

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);

            Show();
            RefreshView();
        }

        /// <summary>
        /// Draws the current texts again and paints at once, while the caller keeps the UI thread.
        /// </summary>
        public void RefreshView()
        {
            OverlayProductInformation();
            Refresh();
        }
    }
}
