/*
 * Borderless, topmost popup that plays a muted video near a screen point and hides itself when
 * playback ends or its hide button is clicked. Showing tracks whether ShowPreview or HidePreview
 * ran last, and HidePreview clears the player URL as well as hiding the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;

#pragma warning disable 1591

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public partial class VideoPreviewPopup : Form
    {
        private readonly bool rightToLeft;

        public VideoPreviewPopup(bool isRightToLeft = false)
        {
            InitializeComponent();
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            axWindowsMediaPlayer1.settings.mute = true;
            axWindowsMediaPlayer1.PlayStateChange += OnPlayStateChanged;
            Font = ApplicationFont.Font;
            rightToLeft = isRightToLeft;
        }

        private void OnPlayStateChanged(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            // if finished playing
            if (e.newState == 8)
            {
                HidePreview();
            }
        }

        public bool Showing { get; private set; }

        public void HidePreview()
        {
            axWindowsMediaPlayer1.URL = null;
            Showing = false;
            Hide();
        }

        public void ShowPreview(string value, Point pointToScreen)
        {
            try
            {
                // Shifts left by 135 only in right-to-left layouts and always up by 55: point
                // (500, 300) gives (365, 245), or (500, 245) otherwise.
                int x = rightToLeft ? pointToScreen.X - 135 : pointToScreen.X;
                Location = new Point(x, pointToScreen.Y - 55);
                axWindowsMediaPlayer1.URL = value;
                Showing = true;
                Show();
            }
            catch (Exception)
            {
                // If positioning, loading or showing throws, the popup falls back to the hidden
                // state.
                HidePreview();
            }
        }

        private void OnHideClick(object sender, EventArgs e)
        {
            HidePreview();
        }
    }
}

#pragma warning restore 1591
