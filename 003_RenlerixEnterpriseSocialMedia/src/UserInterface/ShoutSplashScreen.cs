namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    #region Using Directives

    using System.Drawing;
    using System.Windows.Forms;

    using Renlerix.Enterprise.SocialMedia.Common.Helpers;
    using Renlerix.Enterprise.SocialMedia.Common.UserInterface;
    using Renlerix.Enterprise.SocialMedia.Licensing;
    using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
    using Renlerix.Enterprise.SocialMedia.Properties;
    using Renlerix.Enterprise.SocialMedia.Workers;

    #endregion


    /// <summary>
    /// Shows a splash screen on the desktop while the application loads
    /// </summary>
    public class ShoutSplashScreen : SplashScreen
    {
        #region Fields (2)

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The font is kept as a field, so it is not created again on every overlay pass.
        /// </summary>
        private readonly Font _warningFont = new Font(ApplicationFont.Font.FontFamily, 9f);

        #endregion Fields


        #region Properties (4)

        /// <summary>
        /// Gets or sets the copyright text
        /// </summary>
        private string CopyrightText
        {
            get;

            set;
        }


        /// <summary>
        /// Gets or sets the loading text
        /// </summary>
        private string LoadingText
        {
            get;

            set;
        }


        /// <summary>
        /// Gets or sets the days left text
        /// </summary>
        private string DaysLeftText
        {
            get;

            set;
        }


        /// <summary>
        /// Gets or sets the version text
        /// </summary>
        private string VersionText
        {
            get;

            set;
        }

        #endregion Properties


        #region Methods (6)

        /// <summary>
        /// Shows a splash screen on the desktop while the application loads.
        /// </summary>
        /// <param name="applicationController">The main controller for the application.</param>
        /// <param name="view">The main view for the application.</param>
        public void ShowSplashScreenOnLoad(ApplicationController applicationController, MainWindow view)
        {
            // check the software license
            LicenseManager.Instance.Validate();

            // verify that the current license is valid before accessing or utilizing any other part of the application
            if (!LicenseManager.Instance.Validated)
            {
	            // When the licence fails, the method returns before the splash is shown, so no
	            // window information, device manager or settings get loaded.
	            return;
            }
            // make the splash screen appear in the center of the screen
            ShowCentered();

            // refresh the control to update the window
            LoadingText = Resources.LoadingWindowsInformation;
            // The message is set before the refresh so the redrawn splash can show it.
            RefreshView();

            // load the application information from any previous session
            LoadWindowInformation(applicationController, view);

            // add a small delay to allow the user to view the updated message
            System.Threading.Thread.Sleep(100);

            // load the device mananger configuration
            LoadingText = Resources.LoadingConfiguration;
            RefreshView();

            applicationController.LoadDeviceManager();
            applicationController.LoadApplicationInformationData();

            // add a small delay to allow the user to view the updated message
            System.Threading.Thread.Sleep(200);

            // set the tab headers to the correct fonts
            LoadingText = Resources.LoadingUI;
            RefreshView();

            applicationController.MainController.UpdateTabHeaderFont();

            // add a small delay to allow the user to view the updated message
            System.Threading.Thread.Sleep(200);

            // hide the splash screen
            Hide();

            // The message is cleared after hiding, so a later redraw of the splash does not show a
            // stale loading message.
            LoadingText = string.Empty;
        }


        /// <summary>
        /// Loads the window user interface information from the last application session
        /// </summary>
        /// <param name="applicationController">The controller for the application</param>
        /// <param name="view">The main view for the application</param>
        private void LoadWindowInformation(ApplicationController applicationController, MainWindow view)
        {
            var windowInformation = new WindowInformationPreservable();

            applicationController.FileIo.ReadObject(windowInformation);

            // If nothing was read from a previous session, the view keeps its current size and
            // state.
            if (!windowInformation.Read)
            {
                return;
            }

	        view.WindowState = windowInformation.WindowState;
	        view.Size = windowInformation.WindowSize;
        }


        /// <summary>
		/// Overlays the product information on the background image of the splash screen
        /// </summary>
        protected override void OverlayProductInformation()
        {
            // dispose of the current background image
            if (BackgroundImage != null)
            {
                // The previous copy is released before it is replaced, since every overlay pass
                // makes a new clone.
                BackgroundImage.Dispose();
            }

            // Each overlay starts from a fresh copy of the base image, so text from an earlier
            // pass, such as the previous loading message, does not build up.
            BackgroundImage = (Image)BaseImage.Clone();

            using (Graphics graphics = Graphics.FromImage(BackgroundImage))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

                Size copyrightSize = TextRenderer.MeasureText(CopyrightText, ApplicationFont.BoldFont);
                graphics.DrawString(CopyrightText, ApplicationFont.BoldFont, Brushes.Black, 645 - copyrightSize.Width, 360);

                Size daysLeftSize = TextRenderer.MeasureText(DaysLeftText, ApplicationFont.BoldFont);
                graphics.DrawString(DaysLeftText, ApplicationFont.BoldFont, Brushes.Black, 57, 250);
                
				graphics.DrawString(LoadingText, ApplicationFont.BoldFont, Brushes.Black, 13, 375);

                Size versionSize = TextRenderer.MeasureText(VersionText, ApplicationFont.BoldFont);
                graphics.DrawString(VersionText, ApplicationFont.BoldFont, Brushes.Black, 645 - versionSize.Width, 375);

                // The warning sits directly under the days-left text. With that text 15 pixels
                // high, it is drawn at y = 265.
                graphics.DrawString(Resources.InstagramApiWarning, _warningFont, Brushes.Black, 57, 250 + daysLeftSize.Height);
            }
        }


        /// <summary>
        /// Sets the properties of the splash screen
        /// </summary>
        protected override void SetProperties()
        {
            VersionText = string.Format("v{0}", AssemblyInformation.AssemblyVersion);

            // The trial case is checked first, so a trial licence shows trial days even when it is
            // also validated.
            if (LicenseManager.Instance.IsTrialLicense)
            {
                DaysLeftText = string.Format(Resources.TrialDaysLeftText, SoftwareLicensing.NumTrialDaysLeft());
            }
            else if (LicenseManager.Instance.Validated)
            {
                DaysLeftText = string.Format(Resources.ShoutLicenseExpireDays, SoftwareLicensing.NumLicenseDaysLeft());
            }
            else
            {
                // This is shown when the licence is neither a trial nor validated.
                DaysLeftText = Resources.NotRegistered;
            }

            CopyrightText = AssemblyInformation.AssemblyCopyright;

            // The overlay clones this base image each time it draws.
            BaseImage = Resources.splash;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components field can be null, so it is only disposed when it is set.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShoutSplashScreen));
            this.SuspendLayout();
            // 
            // ShoutSplashScreen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.splash;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ShoutSplashScreen";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        #endregion Methods
    }
}
