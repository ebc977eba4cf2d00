/*
 * Sits between the main window and the ApplicationController that it creates. It runs the tab
 * lifecycle: a tab can be added through the wizard, imported from a file, or closed. It resolves
 * each post's output image and video paths, falling back to blank media when a post has none.
 * Calls that touch the window from a worker thread are sent to the UI thread with Invoke, and on
 * close the window layout, application data and media cleanup are handled. Global options are read
 * from the options controller, and tab state is held in ApplicationController's managers, which
 * every tab operation here updates.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.Automation;
using Renlerix.Enterprise.Automation.Devices;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions;
using Renlerix.Enterprise.SocialMedia.UserInterface.NewTab;
using Renlerix.Enterprise.SocialMedia.UserInterface.RateLimitStatistics;
using Renlerix.Enterprise.SocialMedia.Workers;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using Renlerix.Enterprise.SocialMedia.Workers.Refresher;
using MivaTro.Enterprise.Logging;

#endregion

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    public class MainWindowController
    {
        private readonly ApplicationController applicationController;
        private readonly GlobalOptionsEditorFormController globalSettingsController;
        private readonly MainWindow mainWindow;
        private readonly ShoutSplashScreen splashScreen;

        public MainWindowController(MainWindow view)
        {
            mainWindow = view;
            // ApplicationController receives this controller, so the two call into each other. The
            // options controller needs the application controller, so it is created second.
            applicationController = new ApplicationController(this);
            globalSettingsController = new GlobalOptionsEditorFormController(applicationController);
            RateLimitStatisticsViewController.Initialize(view);
            splashScreen = new ShoutSplashScreen();
            splashScreen.ShowSplashScreenOnLoad(applicationController, mainWindow);
        }

        /// <summary>
        /// Not cached here: every read goes through the options controller.
        /// </summary>
        public GlobalOptionsList GlobalOptions
        {
            get { return globalSettingsController.Options; }
        }

        public Keys PauseReleaseKey
        {
            get { return GlobalOptions.Playback.PauseReleaseKey; }
        }

        public bool PopupShowing
        {
            get { return mainWindow.PopupShowing; }
        }

        public ApplicationController ApplicationController
        {
            get { return applicationController; }
        }

        /// <summary>
        /// Runs the new-tab wizard and stops if no tab was created. If a tab with the same username
        /// and working directory already exists, the user picks one of three answers: Cancel
        /// aborts, Yes deletes the stored tab and creates a fresh one, and No imports the existing
        /// tab. A fresh tab starts with a NewTab refresh, and an imported one with FullOnLoad.
        /// </summary>
        public void AddNewTab()
        {
            using (var newTab = new NewTabWizardController(applicationController))
            {
                var newTabResult = newTab.ShowDialog();

                if (!newTabResult.Created)
                {
                    return;
                }

                var existingTab =
                    applicationController.FileIo.FindTab(newTabResult.GeneralOptions.Username,
                        newTabResult.GeneralOptions.WorkingDirectory);

                var skipPageRefresh = false;

                if (existingTab != null)
                {
                    var confirmImportResult = MessageBoxFactory.Show(
                        string.Format(Resources.ExistingTabFoundMessage, newTabResult.GeneralOptions.Username,
                            newTabResult.GeneralOptions.WorkingDirectory), Resources.ExistingTabFoundTitle,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.None);

                    if (confirmImportResult == DialogResult.Cancel)
                    {
                        return;
                    }

                    skipPageRefresh = confirmImportResult == DialogResult.Yes;
                }

                // The page is built before the branch, so both the fresh and the imported tab
                // attach to it.
                var newPage = CreateAndAddTab(newTabResult.GeneralOptions.Username);

                RefreshSequenceType refreshTypeToSequence;

                if (existingTab == null || skipPageRefresh)
                {
                    if (skipPageRefresh)
                    {
                        // Only on Yes: the old tab's stored files are removed before a new tab
                        // takes the same username and directory.
                        applicationController.FileIo.DeleteFilesFor(existingTab);
                    }

                    existingTab = applicationController.UserTabManager.CreateAndAdd(newPage, newTabResult);

                    // Under IsQuaveZaLicense the wizard's device object is used as given. Otherwise
                    // the device is looked up by id in DeviceManager.Instance and that result is
                    // registered.
                    if (LicenseManager.Instance.IsQuaveZaLicense)
                    {
                        applicationController.TabController.DeviceManager.Add(existingTab, newTabResult.Device);
                    }
                    else
                    {
                        var device = DeviceManager.Instance.GetDeviceFromId(newTabResult.Device.DeviceId);
                        applicationController.TabController.DeviceManager.Add(existingTab, device);
                    }

                    refreshTypeToSequence = RefreshSequenceType.NewTab;
                }
                else
                {
                    AddImportedTab(existingTab, newPage);
                    refreshTypeToSequence = RefreshSequenceType.FullOnLoad;
                }

                FinalizeTabCreation(newPage, refreshTypeToSequence);
            }
        }

        public void CloseTab(TabPage pageTab)
        {
            if (!mainWindow.Contains(pageTab))
            {
                return;
            }

            // The page's Tag must hold its UserTabPage, otherwise the cast throws.
            var controller = (UserTabPage) pageTab.Tag;

            // A tab that is updating is not closed. The reason is shown in that tab's status
            // instead.
            if (controller.Updating)
            {
                controller.UpdateStatus(Resources.AccountCannotBeDeleted, ProgressBarAction.AsIs);
                return;
            }

            var deleteTabDialogResult = MessageBoxFactory.Show(Resources.AreYouSureClose, Resources.AreYouSureTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.None);

            if (deleteTabDialogResult != DialogResult.Yes)
            {
                return;
            }

            var tab = applicationController.UserTabManager.Get(controller);

            // If the manager no longer knows this page, the method returns without removing
            // anything.
            if (tab == null)
            {
                return;
            }

            // The tab is removed from the window first, and then its controller is removed from
            // the tab controller.
            mainWindow.RemoveTab(pageTab);
            applicationController.TabController.RemoveTab(controller);
        }

        public UserTabPage CreateAndAddTab(string username)
        {
            var newTab = new UserTabPage(this, applicationController, applicationController.TabController);
            AddPageTab(newTab.Tab, username);
            newTab.UpdateStatus(string.Format(Resources.NewAccountAdded, username), ProgressBarAction.AsIs);

            return newTab;
        }

        /// <summary>
        /// Edits the caller's set in place and leaves only accounts with no authentication entry.
        /// For example, from {A, B} where only A has an entry, the set becomes {B}. Matches are
        /// collected into a list first, because removing items from a set while enumerating it
        /// would throw.
        /// </summary>
        public void FilterAuthenticatedAccounts(ISet<Account> expiredAccounts)
        {
            var validatedAccounts =
                expiredAccounts.Where(
                    i =>
                        applicationController.AccountAuthenticationManager.Get(i.Name, i.SocialMediaDataSourceType) !=
                        null).ToList();

            foreach (var account in validatedAccounts)
            {
                expiredAccounts.Remove(account);
            }
        }

        public string GetBlankImage(string path)
        {
            return applicationController.ImageIo.GetOutputLocation(path, ImageIo.BlankImageName);
        }

        public string GetBlankVideo(string path)
        {
            return applicationController.VideoIo.GetOutputLocation(path, VideoIo.BlankVideoName);
        }

        public UserTab GetCurrentTab()
        {
            var currentPage = mainWindow.CurrentTabPage;

            // Returns null when no page is selected.
            return currentPage != null ? applicationController.UserTabManager.Get(currentPage) : null;
        }

        private UserTabPageController GetCurrentTabController()
        {
            var currentPage = mainWindow.CurrentTabPage;

            return currentPage != null ? currentPage.Controller : null;
        }

        /// <summary>
        /// From a worker thread, Invoke runs synchronously on the UI thread, so page is already set
        /// when it returns.
        /// </summary>
        public UserTabPage GetCurrentTabPage()
        {
            if (mainWindow.InvokeRequired)
            {
                UserTabPage page = null;
                mainWindow.Invoke(new Action(delegate { page = mainWindow.CurrentTabPage; }));
                return page;
            }

            return mainWindow.CurrentTabPage;
        }

        /// <summary>
        /// Picks the configured logo for the post's source type. Custom sources ask
        /// CustomDataSources for their logo. Any other type, or an empty logo path, resolves to the
        /// blank image in the tab's output folder.
        /// </summary>
        public string GetLogoImageLocation(UserTab tab, UserPost post)
        {
            var outputImageLocation = tab.OutputOptions.OutputImageLocation;

            switch (post.PostType)
            {
                case SocialMediaDataSourceType.FacebookAccount:
                    return GetLogoImageLocation(outputImageLocation, GlobalOptions.Logos.FacebookLogoLocation);
                case SocialMediaDataSourceType.TwitterAccount:
                    return GetLogoImageLocation(outputImageLocation, GlobalOptions.Logos.TwitterLogoLocation);
                case SocialMediaDataSourceType.RssFeed:
                    return GetLogoImageLocation(outputImageLocation, GlobalOptions.Logos.RssLogoLocation);
                case SocialMediaDataSourceType.YouToo:
                    return GetLogoImageLocation(outputImageLocation, GlobalOptions.Logos.YouTooLogoLocation);
                case SocialMediaDataSourceType.Moderator:
                    return GetLogoImageLocation(outputImageLocation, GlobalOptions.Logos.ModeratorLogoLocation);
                case SocialMediaDataSourceType.Instagram:
                    return GetLogoImageLocation(outputImageLocation, GlobalOptions.Logos.InstagramLogoLocation);
                case SocialMediaDataSourceType.Custom:
                    return GetLogoImageLocation(outputImageLocation,
                        applicationController.CustomDataSources.GetLogoLocation(post.CustomSource));
                default:
                    return GetBlankImage(outputImageLocation);
            }
        }

        /// <summary>
        /// If the tab uses a default image, that image applies to every post except moderator
        /// posts. When the tab has no default path of its own, the global playback default is used.
        /// Otherwise the post's avatar is resolved, and the NoImage marker becomes the blank image.
        /// </summary>
        public string GetPlaybackImageLocation(UserTab tab, UserPost post)
        {
            var outputImageLocation = tab.OutputOptions.OutputImageLocation;

            if (tab.OutputOptions.UseDefaultImage && !post.IsMod)
            {
                var defaultImageLocation = tab.OutputOptions.DefaultImageLocation;

                if (string.IsNullOrEmpty(defaultImageLocation))
                {
                    defaultImageLocation = globalSettingsController.Options.Playback.DefaultImageLocation;
                }

                return applicationController.ImageIo.GetOutputLocation(outputImageLocation, defaultImageLocation);
            }

            if (post.AvatarLocation.Equals(ImageIo.NoImage))
            {
                return GetBlankImage(outputImageLocation);
            }

            return applicationController.ImageIo.GetOutputLocation(outputImageLocation, post.AvatarLocation);
        }

        public string GetPlaybackPostImageLocation(UserTab tab, UserPost post)
        {
            var outputImageLocation = tab.OutputOptions.OutputImageLocation;

            if (!post.HasPostImageAndLocation)
            {
                return GetBlankImage(outputImageLocation);
            }

            return applicationController.ImageIo.GetOutputLocation(outputImageLocation, post.PostImageLocation);
        }

        /// <summary>
        /// A video is resolved under the tab's image output folder, the same folder the images use.
        /// A post with no video or no location gets the blank video.
        /// </summary>
        public string GetPlaybackPostVideoLocation(UserTab tab, UserPost post)
        {
            var outputImageLocation = tab.OutputOptions.OutputImageLocation;

            if (!post.HasVideoAndLocation)
            {
                return GetBlankVideo(outputImageLocation);
            }

            return applicationController.VideoIo.GetOutputLocation(outputImageLocation, post.PostVideo.Location);
        }

        public int GetTabIndex(TabPage tab)
        {
            return mainWindow.GetTabIndex(tab);
        }

        public void HidePreview(bool ignoreVideo = false)
        {
            mainWindow.HidePreview(ignoreVideo);
        }

        /// <summary>
        /// Registers a tab saved in a file. A file that cannot be read as a tab, or a username that
        /// already has a tab, is reported and the import stops, which keeps one tab per username.
        /// </summary>
        public void ImportTab(string fileName)
        {
            var tab = applicationController.FileIo.FindTab(fileName);

            if (tab == null)
            {
                MessageBoxFactory.Show(Resources.InvalidTabFile, Resources.InvalidTabFileTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (applicationController.UserTabManager.TabExists(tab.GeneralOptions.Username))
            {
                MessageBoxFactory.Show(Resources.TabAlreadyExists, Resources.TabAlreadyExistsTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            // The working directory is replaced with the file's folder before registration. For
            // example, C:\Tabs\a\tab.dat gives C:\Tabs\a.
            tab.GeneralOptions.WorkingDirectory = Path.GetDirectoryName(fileName);

            var newPage = CreateAndAddTab(tab.GeneralOptions.Username);

            AddImportedTab(tab, newPage);
            FinalizeTabCreation(newPage, RefreshSequenceType.FullOnLoad);
        }

        public void LaunchEula()
        {
            LaunchFile("EULA.pdf");
        }

        public void LaunchUserGuide()
        {
            LaunchFile("SHOUT User Guide.pdf");
        }

        /// <summary>
        /// Calls itself again on the UI thread when reached from another thread.
        /// </summary>
        public void PromptNeedsAuthentication(Account account)
        {
            if (mainWindow.InvokeRequired)
            {
                mainWindow.Invoke(new Action<Account>(PromptNeedsAuthentication), account);
                return;
            }

            mainWindow.ShowReauthenticateToolStrip(account);
        }

        public void RefreshAll()
        {
            applicationController.RefreshAllPages();
        }

        public void RegisterActivated()
        {
            mainWindow.RegisterActivated();
        }

        public void SaveWindowInformation()
        {
            // A minimized window is skipped, so the stored size and state stay those of the last
            // normal or maximized window.
            if (mainWindow.WindowState == FormWindowState.Minimized)
            {
                return;
            }

            var windowInformationPreservable = new WindowInformationPreservable
            {
                WindowSize = mainWindow.Size,
                WindowState = mainWindow.WindowState
            };

            applicationController.FileIo.WriteObject(windowInformationPreservable);
        }

        public void SelectTab(UserTabPage tabPage)
        {
            mainWindow.SelectTab(tabPage.Tab);
        }

        public void ShowPreferences(string option = null)
        {
            globalSettingsController.ShowOptionsDialog(option);
        }

        public void ShowPreviewImage(string mediaLocation, Point location)
        {
            mainWindow.ShowPreviewImage(mediaLocation, location);
        }

        public void ShowPreviewVideo(string mediaLocation, Point location)
        {
            mainWindow.ShowPreviewVideo(mediaLocation, location);
        }

        public void ShowSplashScreen()
        {
            splashScreen.ShowCentered();
        }

        /// <summary>
        /// First shows the status of the current page, which was held back while the window had no
        /// handle. Then it checks the global output image folder. If that folder cannot be
        /// accessed, it logs a warning, tells the user and stops. Otherwise it creates the folder
        /// path.
        /// </summary>
        public void Shown()
        {
            if (mainWindow.CurrentTabPage != null)
            {
                TryUpdateStatus(mainWindow.CurrentTabPage);
            }

            var testFileFolder = globalSettingsController.Options.Playback.OutputImageLocation;

            if (!FileIo.TryAccessing(testFileFolder, false))
            {
                LogManager.Log(GetType().Name,
                    string.Format("{0}\nFolder: {1}", Resources.InsufficientPermissionToFolder, testFileFolder),
                    LogLevel.Warning);

                MessageBoxFactory.Show(Resources.InsufficientPermissionToFolder, Resources.AccessDenied,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            FileIo.TryCreatePath(testFileFolder);
        }

        /// <summary>
        /// Sends the icon change to the UI thread when called from another thread.
        /// </summary>
        public void ToggleGpiIcon(bool enabled, string port)
        {
            if (mainWindow.InvokeRequired)
            {
                mainWindow.Invoke(new Action(delegate { mainWindow.ToggleGpiIcon(enabled, port); }));
                return;
            }

            mainWindow.ToggleGpiIcon(enabled, port);
        }

        /// <summary>
        /// Updates the status bar only when the page is the one on screen, so background tabs do
        /// not overwrite it. Any exception is swallowed, and a status update never throws back to a
        /// worker thread. Until the window is shown (and once it is closed) it has no handle, and
        /// under Mono InvokeRequired is then false on every thread: a worker that set the status
        /// strip measured its text while the UI thread measured its own, which libgdiplus can't do
        /// at once, and memory was corrupted. The page keeps its status, and Shown shows it.
        /// </summary>
        public void TryUpdateStatus(UserTabPage page)
        {
            try
            {
                if (mainWindow.InvokeRequired)
                {
                    // The nested call runs on the UI thread, where InvokeRequired is false, so it
                    // does not re-invoke.
                    mainWindow.Invoke(new Action(delegate { TryUpdateStatus(page); }));

                    return;
                }

                if (mainWindow.IsHandleCreated && mainWindow.CurrentTabPage == page)
                {
                    mainWindow.UpdateStatus(page.TabStatus);
                }
            }
            catch (Exception)
            {
            }
        }

        public void UnregisterActivated()
        {
            mainWindow.UnregisterActivated();
        }

        /// <summary>
        /// Switches the icon and text according to OfflineMode, and logs the current mode on every
        /// call.
        /// </summary>
        public void UpdateNetworkStatus()
        {
            var offline = applicationController.OfflineMode;

            if (offline)
            {
                mainWindow.ToggleNetworkIcon(Resources.network_off, Resources.OfflineText);
            }
            else
            {
                mainWindow.ToggleNetworkIcon(Resources.network, Resources.OnlineText);
            }

            LogManager.Log(GetType().Name, string.Format("Offline mode enabled? {0}", offline), LogLevel.Info);
        }

        public void UpdateTabHeaderFont()
        {
            mainWindow.UpdateTabHeaderFont(GlobalOptions.Appearance.TabAppearance.Font);
        }

        /// <summary>
        /// On close it saves the window layout and the application data, cleans up generated image
        /// and video files, and finally stops playback on every page.
        /// </summary>
        public void WindowClosed()
        {
            SaveWindowInformation();
            applicationController.SaveApplicationData();
            applicationController.ImageIo.CleanImageFiles(false);
            applicationController.VideoIo.CleanVideoFiles(false);
            StopPlaybackControllers();
        }

        /// <summary>
        /// Binds the existing tab to the page. Then it registers the tab's device, search tokens
        /// and accounts with the shared managers.
        /// </summary>
        private void AddImportedTab(UserTab tab, UserTabPage page)
        {
            applicationController.UserTabManager.AddExisting(page, tab);
            applicationController.ImportDeviceFor(tab);
            applicationController.SearchTokenManager.Add(tab.InputOptions.SearchTokens);
            applicationController.AccountManager.Add(tab.InputOptions.Accounts);
        }

        private void AddPageTab(TabPage tab, string username)
        {
            if (mainWindow.InvokeRequired)
            {
                mainWindow.Invoke(new Action<TabPage, string>(AddPageTab), tab, username);
                return;
            }

            mainWindow.AddPageTab(tab, username);
        }

        /// <summary>
        /// Sets up the playback controls, saves the application data so the new tab is stored, and
        /// then starts the first refresh of the given type.
        /// </summary>
        private void FinalizeTabCreation(UserTabPage page, RefreshSequenceType type)
        {
            applicationController.TabController.TogglePlaybackControls(page);
            applicationController.SaveApplicationData();
            applicationController.RefreshOnLoad(page, type);
        }

        /// <summary>
        /// An empty logo path resolves to the blank image rather than to an output path.
        /// </summary>
        private string GetLogoImageLocation(string outputImageLocation, string logoLocation)
        {
            return !string.IsNullOrEmpty(logoLocation)
                ? applicationController.ImageIo.GetOutputLocation(outputImageLocation, logoLocation)
                : GetBlankImage(outputImageLocation);
        }

        /// <summary>
        /// The name is relative, so it resolves against the process working directory. A failure is
        /// logged and shown to the user, and is not thrown to the caller.
        /// </summary>
        private void LaunchFile(string file)
        {
            try
            {
                System.Diagnostics.Process.Start(file);
            }
            catch (Exception ex)
            {
                LogManager.Log(GetType().Name, string.Format("Failed to launch the file.\n{0}", Resources.NotFoundMessage), ex,
                    LogLevel.Error);
                MessageBoxFactory.Show(Resources.NotFoundMessage, Resources.NotFound, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Forces playback to stop on every page that the tab manager holds.
        /// </summary>
        private void StopPlaybackControllers()
        {
            foreach (var page in applicationController.UserTabManager.Pages)
            {
                page.Controller.ForceStopPlayback();
            }
        }

        /// <summary>
        /// Does nothing when no tab is selected. Otherwise it hides the preview before resetting
        /// the input.
        /// </summary>
        public void ResetTabInput()
        {
            var currentTabController = GetCurrentTabController();
            if (currentTabController == null)
            {
                return;
            }

            mainWindow.HidePreview();
            currentTabController.ResetInput();
        }

        /// <summary>
        /// Does nothing when no tab is selected. Otherwise it hides the preview before refreshing
        /// that tab.
        /// </summary>
        public void RefreshTab()
        {
            var currentTabController = GetCurrentTabController();
            if (currentTabController == null)
            {
                return;
            }

            mainWindow.HidePreview();
            currentTabController.Refresh();
        }
    }
}
