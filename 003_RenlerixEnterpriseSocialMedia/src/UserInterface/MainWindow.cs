/*
 * MainWindow is the main form: it holds one TabPage per account in an ArrangeableTabControl, with
 * each page's UserTabPage kept in its Tag, and routes menu, toolbar and keyboard commands either
 * to the selected UserTabPage or to MainWindowController. The constructor builds the designer
 * controls, the two preview popups, the logger and finally the controller, which receives this
 * form. Status text, the output count and the progress bar are redrawn from a tab's
 * TabStatusInformation whenever the selection changes or UpdateStatus is called. The
 * expiredAccounts set is shared by ShowReauthenticateToolStrip, OnActivated and the strip's close
 * button, and RefreshReauthenticateToolStrip turns its contents into the red banner. OnActivated
 * is hooked only while ShowPreferences runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Linq;
using Renlerix.Enterprise.Automation.Devices;
using MivaTro.Enterprise.Infrastructure.Animation;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using MivaTro.Enterprise.Logging;
using Renlerix.Enterprise.SocialMedia.UserInterface.RateLimitStatistics;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public partial class MainWindow : Form
    {
        #region Constants

        /// <summary>
        /// Passed to the image popup as its size, and used by both preview methods to keep the
        /// popup's 432-pixel height inside the window's vertical span.
        /// </summary>
        private static readonly Size PopupImageSize = new Size(432, 432);
        /// <summary>
        /// Folds account names pairwise in RefreshReauthenticateToolStrip; for names A, B, C the
        /// steps give "A, B" and then "A, B, C".
        /// </summary>
        private const string ExpiredAccountsAggregateFormat = "{0}, {1}";

        #endregion // Constants

        #region Private Data

        /// <summary>
        /// Assigned last in the constructor, after InitializeComponent has already wired the event
        /// handlers that use it.
        /// </summary>
        private readonly MainWindowController controller;
        /// <summary>
        /// Accounts listed in the reauthentication banner; a set, so adding an account already
        /// present does not duplicate its name in the banner.
        /// </summary>
        private readonly ISet<Account> expiredAccounts;
        private readonly ImagePreviewPopup popupPreviewImage;
        private readonly VideoPreviewPopup popupPreviewVideo;

        #endregion // Private Data

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because every line after it uses designer-created
        /// fields; InitLogger runs before the controller is created, and the banner is hidden only
        /// after the controller exists.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            this.popupPreviewImage = new ImagePreviewPopup(false);
            this.popupPreviewVideo = new VideoPreviewPopup(false);

            this.expiredAccounts = new HashSet<Account>();

            // Without visual styles the menu strip is given the plain system control colour.
            if (!VisualStyleRenderer.IsSupported)
            {
                menuStrip.BackColor = SystemColors.Control;
            }

            Font = ApplicationFont.Font;

            // This sets the render mode for all ToolStrips in the application, not only this
            // form's.
            ToolStripManager.RenderMode = ToolStripManagerRenderMode.System;

            InitLogger();

            controller = new MainWindowController(this);

            // The banner starts hidden; RefreshReauthenticateToolStrip slides it in once an
            // expired account is recorded.
            this.reauthenticateStatusToolStrip.Visible = false;
        }

        #endregion // Constructors

        #region Properties

        public MainWindowController Controller
        {
            get { return controller; }
        }

        /// <summary>
        /// Returns null when the control has no tabs; otherwise it casts the selected TabPage's
        /// Tag, so every tab added must carry a UserTabPage in Tag or this cast throws.
        /// </summary>
        public UserTabPage CurrentTabPage
        {
            get
            {
                if (!this.tabControl.ContainsTabs)
                {
                    return null;
                }

                return (UserTabPage)this.tabControl.SelectedTab.Tag;
            }
        }

        /// <summary>
        /// True while either the image popup or the video popup reports it is showing.
        /// </summary>
        public bool PopupShowing
        {
            get { return popupPreviewImage.Showing || popupPreviewVideo.Showing; }
        }

        #endregion // Properties

        #region Public Methods

        /// <summary>
        /// New tabs start with the "disconnected" key, one of the four image keys (connected,
        /// disconnected, connecting, error) registered on imageList1.
        /// </summary>
        public void AddPageTab(TabPage tab, string username)
        {
            tabControl.AddTab(tab);

            tab.Text = username;
            tab.ImageKey = "disconnected";
        }

        public int GetTabIndex(TabPage tab)
        {
            return this.tabControl.IndexOf(tab);
        }

        /// <summary>
        /// With ignoreVideo true only the image popup is hidden and a playing video preview stays
        /// open; OnDeactivate uses this when an input or output list has focus.
        /// </summary>
        public void HidePreview(bool ignoreVideo = false)
        {
            this.popupPreviewImage.HidePreview();

            if (!ignoreVideo)
            {
                this.popupPreviewVideo.HidePreview();
            }
        }

        /// <summary>
        /// Each call adds another subscription, so calls must be paired with UnregisterActivated as
        /// ShowPreferences does.
        /// </summary>
        public void RegisterActivated()
        {
            Activated += OnActivated;
        }

        public void RemoveTab(TabPage tab)
        {
            this.tabControl.RemoveTab(tab);
        }

        /// <summary>
        /// From a worker thread the call is marshalled with a blocking Invoke and re-enters on the
        /// UI thread, where any preview is hidden before the selection changes.
        /// </summary>
        public void SelectTab(TabPage tab)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => SelectTab(tab)));
                return;
            }

            HidePreview(false);

            tabControl.SelectedTab = tab;
        }

        /// <summary>
        /// topEdge is actually the window's bottom edge (Location.Y + height). With Location.Y 100
        /// and height 700 it is 800; a request at Y 500 gives 500 + 432 = 932 &gt; 800, so the
        /// popup is lifted to 368, while Y 300 gives 732 and stays at 300.
        /// </summary>
        public void ShowPreviewImage(string mediaLocation, Point location)
        {
            int topEdge = Location.Y + Size.Height;
            var popupYLoc = (location.Y + PopupImageSize.Height > topEdge) ?
                            topEdge - PopupImageSize.Height :
                            location.Y;

            // A visible video preview is closed before the image preview opens; the image path is
            // mapped through ImageIo to its original image location first.
            if (this.popupPreviewVideo.Showing)
            {
                this.popupPreviewVideo.HidePreview();
            }

            this.popupPreviewImage.ShowPreview(this.controller.ApplicationController.ImageIo.GetOriginalImageLocation(mediaLocation), new Point(location.X, popupYLoc), PopupImageSize, 0, true);
        }

        public void ShowPreviewVideo(string mediaLocation, Point location)
        {
            // The video preview opens only when a tab exists and its input or output list has
            // focus; otherwise the call does nothing.
            var tabpage = this.controller.GetCurrentTabPage();
            if(tabpage == null || (!tabpage.InputFocused() && !tabpage.OutputFocused()))
            {
              return;
            }

            var topEdge = Location.Y + Size.Height;
            var popupYLoc = (location.Y + PopupImageSize.Height > topEdge) ?
                            topEdge - PopupImageSize.Height :
                            location.Y;

            this.popupPreviewVideo.ShowPreview(mediaLocation, new Point(location.X, popupYLoc));
        }

        /// <summary>
        /// The banner text is rebuilt even when the account was already in the set.
        /// </summary>
        public void ShowReauthenticateToolStrip(Account account)
        {
            expiredAccounts.Add(account);
            RefreshReauthenticateToolStrip();
        }

        public void ToggleGpiIcon(bool enabled, string port)
        {
            // The tooltip is formatted with the port even when the icon is being hidden.
            this.gpiStatusLabel.ToolTipText = String.Format(Resources.GPISerialEnabled, port);
            this.gpiStatusLabel.Visible = enabled;
        }

        public void ToggleNetworkIcon(Bitmap image, string text)
        {
            // The previous bitmap is disposed before the new one is set, so the label owns each
            // bitmap passed in and the same Bitmap must not be passed twice.
            if (this.networkStatusLabel.Image != null)
            {
                this.networkStatusLabel.Image.Dispose();
            }

            this.networkStatusLabel.Image = image;
            this.networkStatusLabel.ToolTipText = text;
        }

        public void UnregisterActivated()
        {
            Activated -= OnActivated;
        }

        /// <summary>
        /// Start and Stop force the bar on or off, while AsIs reapplies the flag stored in info;
        /// because UpdateProgressBar writes the chosen state back into info, a later AsIs repeats
        /// the last Start or Stop.
        /// </summary>
        public void UpdateStatus(TabStatusInformation info)
        {
            (this.toolStripStatusLabel1).Text = info.StatusMessage;
            this.outputCountStatusLabel.Text = String.Format(Resources.NumberOutputPostsFormat, info.NumberOfOutputPosts);
            this.outputCountStatusLabel.Visible = true;

            switch (info.ProgressBarAction)
            {
                case ProgressBarAction.Start:
                    UpdateProgressBar(info, true);
                    break;
                case ProgressBarAction.Stop:
                    UpdateProgressBar(info, false);
                    break;
                case ProgressBarAction.AsIs:
                    UpdateProgressBar(info, info.ProgressBarEnabled);
                    break;
            }

        }

        public void UpdateTabHeaderFont(Font font)
        {
            tabControl.Font = font;
        }

        #endregion // Public Methods

        /// <summary>
        /// Shortcuts act only while at least one tab exists, and the key still goes on to the base
        /// handler afterwards. keyData includes modifiers, so Ctrl+Alt+Q (Stop) and Ctrl+Q
        /// (ClearCanvas) are distinct cases.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F3 forces a garbage collection whether or not any tab exists, and still falls
            // through to the shortcut handling.
            if (keyData == Keys.F3) GC.Collect();

            if (this.tabControl.ContainsTabs)
            {
                switch (keyData)
                {
                    case Keys.Return:
                    case Keys.Space:
                        CurrentTabPage.TriggerKeyPressed(ShortcutKeyActionType.Play);
                        break;
                    case Keys.Q | Keys.Control | Keys.Alt:
                        CurrentTabPage.TriggerKeyPressed(ShortcutKeyActionType.Stop);
                        break;
                    case Keys.C | Keys.Control | Keys.Alt:
                        CurrentTabPage.TriggerKeyPressed(ShortcutKeyActionType.Cue);
                        break;
                    case Keys.Q | Keys.Control:
                        CurrentTabPage.TriggerKeyPressed(ShortcutKeyActionType.ClearCanvas);
                        break;
                    case Keys.L | Keys.Control:
                        CurrentTabPage.TriggerKeyPressed(ShortcutKeyActionType.Load);
                        break;
                    case Keys.F4:
                        CurrentTabPage.TriggerKeyPressed(ShortcutKeyActionType.AutomaticPlayback);
                        break;
                    case Keys.F9:
                        CurrentTabPage.TriggerKeyPressed(ShortcutKeyActionType.ManualPlayback);
                        break;
                    default:
                        // The configurable pause/release key is checked only in the default
                        // branch, so if it equals one of the fixed keys above, the fixed action
                        // wins.
                        if (keyData == controller.PauseReleaseKey)
                        {
                            CurrentTabPage.TriggerKeyPressed(ShortcutKeyActionType.PauseRelease);
                        }
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region UI Event Handlers

        /// <summary>
        /// Slides the banner up; it does not touch expiredAccounts, so callers clear or filter the
        /// set themselves.
        /// </summary>
        private void HideReauthenticateToolStrip()
        {
            ControlAnimation.Animate(
                reauthenticateStatusToolStrip, AnimationEffect.Slide, AnimationDirection.Up, 200);
        }

        /// <summary>
        /// Log files go to a "Logs" folder under the application data path and the settings file
        /// sits beside it; the same logger name is passed to the settings and to the log manager,
        /// and a start banner with the assembly version is written once it exists.
        /// </summary>
        private void InitLogger()
        {
            var logFolderPath = System.IO.Path.Combine(SocialMedia.Workers.Io.FileIo.GetAppDataPath(), "Logs");
            var loggerpath = System.IO.Path.Combine(SocialMedia.Workers.Io.FileIo.GetAppDataPath(), "LoggerSettings.xml");

            MivaTro.Enterprise.Logging.Logger.LoggerSettings loggerSettings = 
                new MivaTro.Enterprise.Logging.Logger.LoggerSettings("Shout") { ShowMachineMetrics = false, ShowProcessMetrics = false, RootLogFolder=logFolderPath};
            LogManager.GetLogManager("Shout", LoggerType.ServiceLogger, loggerpath, loggerSettings);

            LogManager.Log("MainWindow", string.Format("**************************** Starting SHOUT v{0} ****************************",
                AssemblyInformation.AssemblyVersion), LogLevel.Default);
        }

        private void OnAboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            HidePreview(false);
            controller.ShowSplashScreen();
        }

        /// <summary>
        /// The controller removes accounts that are authenticated again from the shared set, and
        /// the refresh then hides the banner if it became empty.
        /// </summary>
        private void OnActivated(object sender, EventArgs e)
        {
            controller.FilterAuthenticatedAccounts(expiredAccounts);
            RefreshReauthenticateToolStrip();
        }

        private void OnAddNewTabClick(object sender, EventArgs e)
        {
            HidePreview(false);
            controller.AddNewTab();
        }

        private void OnCloseTabToolStripMenuItem1Click(object sender, EventArgs e)
        {
            UserTabPage currentTab = this.CurrentTabPage;
            if (currentTab == null)
            {
                return;
            }

            HidePreview(false);
            controller.CloseTab(currentTab.Tab);
        }

        /// <summary>
        /// Singleton windows and this form are hidden before the controller is told the window
        /// closed; the closing banner follows, then a one-second wait, and LogManager.Shutdown
        /// comes last so earlier steps can still log.
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            DeviceManager.Instance.Hide();
            RateLimitStatisticsViewController.Instance.Hide();
           this.Hide();
            controller.WindowClosed();

            LogManager.Log("MainWindow", string.Format("**************************** Closing SHOUT v{0} ****************************",
                AssemblyInformation.AssemblyVersion), LogLevel.Default);
            Thread.Sleep(1000);
            LogManager.Shutdown();
        }

        private void OnCurrentLogToolStripMenuItemClick(object sender, EventArgs e)
        {
            LogManager.ShowCurrentLog();
        }

        /// <summary>
        /// The image popup is always hidden on deactivation; the video popup stays open if the
        /// current tab's input or output list has focus.
        /// </summary>
        private void OnDeactivate(object sender, EventArgs e)
        {
            var current = controller.GetCurrentTabPage();
            HidePreview(current != null && (current.InputFocused() || current.OutputFocused()));
        }

        private void OnDeactivateToolStripMenuItemClick(object sender, EventArgs e)
        {
            LicenseManager.Instance.StartDeactivation();
        }

        private void OnDeleteFromOutputToolStripMenuItemClick(object sender, EventArgs e)
        {
            UserTabPage currentTab = this.CurrentTabPage;
            if (currentTab == null)
            {
                return;
            }

            HidePreview(false);

            // The menu item is visible for either an input or an output selection, so the focused
            // list decides which delete runs, with input as the fallback.
            if (currentTab.OutputFocused())
            {
                currentTab.OnDeleteOutputToolStripMenuItemClick(sender, e);
            }
            else
            {
                currentTab.OnDeleteInputToolStripMenuItemClick(sender, e);
            }
        }

        private void OnDeviceManagerToolStripMenuItemClick(object sender, EventArgs e)
        {
            DeviceManager.Instance.ShowSettings();
        }

        /// <summary>
        /// Visibility is recomputed every time the Edit menu opens. hasTab is tested first so
        /// currentTab, which is null without tabs, is never dereferenced; in the separator line
        /// &amp;&amp; binds looser than |, giving hasTab &amp;&amp; (output | input).
        /// </summary>
        private void OnEditMenuTabStripMenuItemDroppingDown(object sender, EventArgs e)
        {
            bool hasTab = this.tabControl.ContainsTabs;
            UserTabPage currentTab = this.CurrentTabPage;
            bool isInputSelected = hasTab && (currentTab.InputFocused() && currentTab.InputSelection());
            this.moveToOutputToolStripMenuItem.Visible = isInputSelected;
            this.editPostToolStripMenuItem.Visible = isInputSelected;

            bool isOutputSelected = hasTab && (currentTab.OutputFocused() && currentTab.OutputSelection());
            this.moveToInputToolStripMenuItem.Visible = isOutputSelected;
            this.deleteFromOutputToolStripMenuItem.Visible = isOutputSelected | isInputSelected;

            this.selectAllToolStripMenuItem.Visible = hasTab;
            this.resetInputToolStripMenuItem.Visible = hasTab;
            this.toolStripSeparator8.Visible = hasTab;
            this.toolStripSeparator5.Visible = hasTab && isOutputSelected | isInputSelected;
            this.createATabToolStripMenuItem.Visible = !hasTab;
        }

        private void OnEditPostToolStripMenuItemClick(object sender, EventArgs e)
        {
            UserTabPage currentTab = this.CurrentTabPage;
            if (currentTab == null)
            {
                return;
            }

            HidePreview(false);
            currentTab.OnEditPostClick(sender, e);
        }

        private void OnExitMenuClick(object sender, EventArgs e)
        {
            HidePreview(false);
            Close();
        }

        /// <summary>
        /// Exactly one of Register and Deactivate is shown: Register when the license is not
        /// validated or is a trial, Deactivate otherwise.
        /// </summary>
        private void OnHelpToolStripMenuItemDropDownOpening(object sender, EventArgs e)
        {
            var licenseManager = LicenseManager.Instance;

            bool showRegister = !licenseManager.Validated || licenseManager.IsTrialLicense;
            this.registerToolStripMenuItem.Visible = showRegister;
            this.deactivateToolStripMenuItem.Visible = !showRegister;
        }

        private void OnImportTabMenuItemClick(object sender, EventArgs e)
        {
            HidePreview(false);
            // A cancelled or closed file dialog imports nothing.
            if(this.openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            controller.ImportTab(this.openFileDialog1.FileName);
        }

        private void OnLicenseAgreementToolStripMenuItemClick(object sender, EventArgs e)
        {
            controller.LaunchEula();
        }

        private void OnLogFolderToolStripMenuItemClick(object sender, EventArgs e)
        {
            LogManager.ShowCurrentLogFolder();
        }

        private void OnMoveToInputToolStripMenuItemClick(object sender, EventArgs e)
        {
            UserTabPage currentTab = this.CurrentTabPage;
            if (currentTab == null)
            {
                return;
            }

            HidePreview(false);
            currentTab.OnMoveToInputClick(sender, e);
        }

        private void OnMoveToOutputToolStripMenuItemClick(object sender, EventArgs e)
        {
            UserTabPage currentTab = this.CurrentTabPage;
            if (currentTab == null)
            {
                return;
            }

            HidePreview(false);
            currentTab.OnMoveToOutputClick(sender, e);
        }

        private void OnPreferencesItemClick(object sender, EventArgs e)
        {
            ShowPreferences();
        }

        private void OnReauthenticateStatusCloseButtonClick(object sender, EventArgs e)
        {
            // Clearing the set means dismissed accounts come back only when
            // ShowReauthenticateToolStrip adds them again.
            expiredAccounts.Clear();
            HideReauthenticateToolStrip();
        }

        private void OnReauthenticateStatusLabelClick(object sender, EventArgs e)
        {
            // Clicking the banner text opens preferences with the "Accounts" option.
            ShowPreferences("Accounts");
        }

        private void OnRefreshAllButtonClick(object sender, EventArgs e)
        {
            HidePreview(false);
            controller.RefreshAll();
        }

        private void OnRefreshLimitToolStripMenuItemClick(object sender, EventArgs e)
        {
            RateLimitStatisticsViewController.Instance.Show();
        }

        private void OnRefreshTabToolStripMenuItem1Click(object sender, EventArgs e)
        {
            controller.RefreshTab();
        }

        private void OnRegisterToolStripMenuItemClick(object sender, EventArgs e)
        {
            LicenseManager.Instance.Validate();
        }

        private void OnResetInputClick(object sender, EventArgs e)
        {
            controller.ResetTabInput();
        }
        private void OnSelectAllToolStripMenuItemClick(object sender, EventArgs e)
        {
            UserTabPage currentTab = this.CurrentTabPage;
            if (currentTab == null)
            {
                return;
            }

            HidePreview(false);
            currentTab.OnSelectAllToolStripMenuItemClick(sender, e);
        }

        private void OnShown(object sender, EventArgs e)
        {
            controller.Shown();
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // SizeChanged is hooked inside InitializeComponent, before the constructor assigns
            // controller, so a resize during construction would find it null.
            if (controller == null)
            {
                return;
            }

            controller.SaveWindowInformation();
        }

        private void OnTabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            // With no tab the progress bar and output count are hidden and the status shows the
            // add-tab prompt; otherwise the status is redrawn from the tab's own TabStatus and its
            // controller is told it was selected.
            UserTabPage tab = this.CurrentTabPage;
            if (tab == null)
            {
                toolStripProgressBar1.Visible = false;
                outputCountStatusLabel.Visible = false;

                (this.toolStripStatusLabel1).Text = Resources.AddTabToStart;
                return;
            }

            HidePreview(false);
            UpdateStatus(tab.TabStatus);
            tab.Controller.Selected();
        }

        private void OnTabSettingsToolStripMenuItem1Click(object sender, EventArgs e)
        {
            UserTabPage currentTab = this.CurrentTabPage;
            if (currentTab == null)
            {
                return;
            }

            currentTab.OnEditSettingsClick(sender, e);
        }

        /// <summary>
        /// Shared by the File, View and Tools menus: tab-dependent items are enabled only when a
        /// tab exists, and the device manager item is hidden when LicenseManager reports
        /// IsQuaveZaLicense.
        /// </summary>
        private void OnTabStripMenuItemDroppingDown(object sender, EventArgs e)
        {
            bool tabExists = this.tabControl.ContainsTabs;

            this.closeTabToolStripMenuItem1.Enabled = tabExists;
            this.refreshTabToolStripMenuItem1.Enabled = tabExists;
            this.tabSettingsToolStripMenuItem1.Enabled = tabExists;
            this.nextTabMenuItem.Enabled = tabExists;
            this.previousTabToolStripMenuItem.Enabled = tabExists;
            this.deviceManagerToolStripMenuItem.Visible = !LicenseManager.Instance.IsQuaveZaLicense;
        }

        private void OnUserGuideToolStripMenuItemClick(object sender, EventArgs e)
        {
            controller.LaunchUserGuide();
        }

        private void RefreshReauthenticateToolStrip()
        {
            // An empty set hides a visible banner and stops there, because Aggregate without a
            // seed needs at least one name.
            if (expiredAccounts.Count == 0)
            {
                if (this.reauthenticateStatusToolStrip.Visible)
                {
                    HideReauthenticateToolStrip();
                }

                return;
            }

            string accountNames = expiredAccounts.Select(i => i.Name).Aggregate((a, b) => String.Format(ExpiredAccountsAggregateFormat, a, b));

            // The label is rebuilt before the visibility check, so newly added names appear even
            // while the banner is already shown.
            this.reauthenticateStatusLabel.Text = String.Format(Resources.ReauthenticateAccountsStatusFormat, accountNames);

            if (this.reauthenticateStatusToolStrip.Visible) return;

            ControlAnimation.Animate(
                reauthenticateStatusToolStrip, AnimationEffect.Slide, AnimationDirection.Down, 200);

            // Moves the banner to child index 2 among the form's controls; for docked controls
            // this position sets its place in the docking order relative to the other strips.
            Controls.SetChildIndex(reauthenticateStatusToolStrip, 2);
        }

        /// <summary>
        /// OnActivated is hooked only for the duration of controller.ShowPreferences, so activation
        /// during that call filters expired accounts and refreshes the banner.
        /// </summary>
        private void ShowPreferences(string option = null)
        {
            RegisterActivated();
            HidePreview(false);
            controller.ShowPreferences(option);
            UnregisterActivated();
        }

        /// <summary>
        /// Writes the chosen state back into info, which is what makes a later AsIs action repeat
        /// it.
        /// </summary>
        private void UpdateProgressBar(TabStatusInformation info, bool enable)
        {
            toolStripProgressBar1.Enabled = enable;
            toolStripProgressBar1.Visible = enable;
            info.ProgressBarEnabled = enable;
        }

        /// <summary>
        /// Wraps from the last tab to the first; with 3 tabs, index 2 moves to 0 and index 1 moves
        /// to 2.
        /// </summary>
        private void nextTabMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl.TabCount > 0)
            {
                if (tabControl.SelectedIndex == tabControl.TabCount - 1)
                {
                    tabControl.SelectedIndex = 0;
                }
                else
                {
                    tabControl.SelectedIndex = tabControl.SelectedIndex + 1;
                }
            }
        }

        /// <summary>
        /// Wraps from the first tab to the last; with 3 tabs, index 0 moves to 2 and index 2 moves
        /// to 1.
        /// </summary>
        private void previousTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl.TabCount > 0)
            {
                if (tabControl.SelectedIndex == 0)
                {
                    tabControl.SelectedIndex = tabControl.TabCount - 1;
                }
                else
                {
                    tabControl.SelectedIndex = tabControl.SelectedIndex - 1;
                }
            }
        }

        #endregion // Event Handlers
    }
}
