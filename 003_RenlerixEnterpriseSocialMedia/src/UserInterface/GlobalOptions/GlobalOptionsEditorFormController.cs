/*
 * Runs the global options dialog and puts accepted settings into effect. ShowOptionsDialog gives
 * the form a copy of Options and hides the device manager while the dialog is open. On OK, or
 * whenever the form raises ApplyChanges, originalOptions takes the old values and Options takes
 * the edited ones. ApplyChanges then sends the filters and find/replace pairs to their managers,
 * compares old and new playback settings to decide on cleaning, re-downloading and moving images,
 * saves application data and refreshes pages. The static NeedsRefreshing and CompleteRefresh flags
 * are shared with the editor pages, which may set them while the user edits.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.Automation.Devices;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using Renlerix.Enterprise.SocialMedia.Workers;
using Renlerix.Enterprise.SocialMedia.Workers.Io;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class GlobalOptionsEditorFormController
    {
        private readonly ApplicationController applicationController;
        private readonly OptionsEditorForm view;
        /// <summary>
        /// The copy the dialog edits. It is replaced on each ShowOptionsDialog call and copied into
        /// Options by ApplyChanges.
        /// </summary>
        private GlobalOptionsList clone;
        /// <summary>
        /// Records whether the device manager was visible when the dialog opened, so that ViewShown
        /// knows whether to bring its settings back.
        /// </summary>
        private bool showDeviceManager;

        /// <summary>
        /// Holds the values Options had before the latest apply; ApplyChanges compares it with
        /// Options to detect which settings changed.
        /// </summary>
        private GlobalOptionsList originalOptions;

        public GlobalOptionsEditorFormController(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
            // Both lists exist from construction on; ApplyChanges copies values into them and
            // never replaces them.
            Options = new GlobalOptionsList();
            originalOptions = new GlobalOptionsList();

            view = new OptionsEditorForm
            {
                ShowApplyButton = true,
                Height = 590,
                Width = 710,
                Font = ApplicationFont.Font
            };

            // The Apply button runs the same ApplyChanges as OK, so changes take effect while the
            // dialog stays open.
            view.ApplyChanges += ViewApplyChanges;
            view.InitializeOptions(Options);

            view.InjectController(applicationController);
        }

        /// <summary>
        /// Passed to RefreshAllViews once the default images are saved, then cleared there; it is
        /// also reset each time the dialog opens.
        /// </summary>
        public static bool CompleteRefresh { get; set; }

        /// <summary>
        /// Set by editor pages and by ApplyChanges itself. At the end of ApplyChanges a set flag
        /// triggers a refresh of all pages and is then cleared. It is reset each time the dialog
        /// opens.
        /// </summary>
        public static bool NeedsRefreshing { get; set; }

        /// <summary>
        /// See <see cref="GlobalOptionsList"/>.
        /// </summary>
        public GlobalOptionsList Options { get; set; }

        public void ShowOptionsDialog(String optionName)
        {
            // We don't want to modify the original one just in case the user decides cancel
            // the modification, instead we work against the clone, and if they figure out they
            // want to bail out then we show their original object. If they finalize we create a new
            // one and set out current object to that one.
            clone = Options.CloneThroughXml();

            view.OptionsList = clone;

            // Clearing both flags means that only changes made during this showing can trigger a
            // refresh.
            NeedsRefreshing = CompleteRefresh = false;

            // A null or empty name keeps whichever page the form selects by default.
            if (!String.IsNullOrEmpty(optionName))
            {
                view.SelectOption(optionName);
            }

            // Subscribed only for this showing and removed after ShowDialog returns, so repeated
            // calls do not stack handlers.
            view.Shown += ViewShown;

            // We need to hide the device manager, if needed
            if (showDeviceManager = DeviceManager.Instance.IsFormVisible())
            {
                // The condition above also stores the visibility in showDeviceManager, which
                // ViewShown reads to reopen the device manager's settings.
                DeviceManager.Instance.Hide();
            }
            
            // determine if they cancel, save, or apply
            // if save, then we need to copy the properties to the original options object
            // then do our primary duties
            var result = view.ShowDialog();

            view.Shown -= ViewShown;

            // Cancel leaves Options as it is, but anything already applied through the Apply
            // button stays in effect.
            if (result != DialogResult.OK)
            {
                return;
            }

            ApplyChanges();
        }

        private void ApplyChanges()
        {
            // Copy the new options objects into the original ones
            originalOptions.CopyPropertiesFrom(Options);
            // Order matters: originalOptions must take the old values before Options is
            // overwritten from the clone, or every comparison below would find no change.
            Options.CopyPropertiesFrom(clone);

            applicationController.CustomDataSources.Clear();

            // Set our new ones
            applicationController.FilterManager.Replace(Options.Filters.Words);
            applicationController.FindReplaceManager.Replace(Options.FindReplace.Pairs);

            applicationController.MainController.UpdateNetworkStatus();
            applicationController.MainController.UpdateTabHeaderFont();

            // Started through ThreadFactory and not waited on, so it may still be running while
            // the steps below execute.
            UpdateDefaultImage();

            // Does nothing unless the repository location changed; otherwise it blocks behind a
            // progress form while the move runs.
            UpdateImageRepository();

            foreach (var page in applicationController.UserTabManager.Pages)
            {
                applicationController.TabController.TogglePlaybackControls(page);
            }

            // The image cleaner is restarted only when the auto-clean switch or its interval
            // changed.
            if (originalOptions.Playback.AutoCleanImageRepository !=
                Options.Playback.AutoCleanImageRepository
                || originalOptions.Playback.AutoCleanImageRepositoryInterval !=
                Options.Playback.AutoCleanImageRepositoryInterval)
            {
                applicationController.ImageCleaner.Start();
            }

            // When DownloadLargeImages is switched, every tab's posts with ImageType Original have
            // their avatar fields emptied, each page is written, and a full page refresh is
            // requested.
            if (originalOptions.Playback.DownloadLargeImages !=
                Options.Playback.DownloadLargeImages)
            {
                foreach (var page in applicationController.UserTabManager.Pages)
                {
                    var tab = applicationController.UserTabManager.Get(page);

                    var posts =
                        applicationController.TabController.PostsManager.GetCopyOfInput(tab)
                                             .Where(i => i.ImageType == ImageType.Original);

                    // Force download again, prevent the image io retreival from cancelling and
                    // saving itself.
                    foreach (var post in posts)
                    {
                        post.AvatarUrl = string.Empty;
                        post.AvatarLocation = string.Empty;
                    }

                    page.Controller.Write();
                }

                NeedsRefreshing = true;
            }

            // Save changes
            applicationController.SaveApplicationData();

            // Refresh other views
            if (NeedsRefreshing)
            {
                // Cleared before the refresh so that the next apply starts with no refresh
                // pending.
                NeedsRefreshing = false;
                applicationController.RefreshAllPages();
            }
        }

        private void UpdateImageRepository()
        {
            // Compared ignoring case, so a location that differs only in letter case, such as
            // C:\Images and c:\images, does not trigger a move.
            if (!originalOptions.Playback.ImageRepositoryLocation.Equals(Options.Playback.ImageRepositoryLocation,
                                                                         StringComparison.OrdinalIgnoreCase))
            {
                using (var loadForm = new LoadForm())
                {
                    loadForm.Status = "Moving Image Repository...";
                    // The move runs on its own thread with the load form as its state, which
                    // UpdateImageRepositoryInner casts to IProgressListener. ShowDialog below
                    // blocks until the form closes.
                    ThreadFactory.Create(UpdateImageRepositoryInner, "Image Repo Update", true).Start(loadForm);

                    loadForm.ShowDialog();

                    // On failure, TryAccessInner on the new location chooses the message. If that
                    // location is accessible, the old folder is blamed and the new location is
                    // kept. Otherwise the location reverts to the default directory from ImageIo.
                    if (!loadForm.Success)
                    {
                        // The move failed, revert the new repository location back to the old one
                        if (FileIo.TryAccessInner(Options.Playback.ImageRepositoryLocation))
                        {
                            // The folder we moved from was inaccessible
                            MessageBoxFactory.Show("Failed to move repository because the original folder is inaccessible. All new images will be re-downloaded to the new location.",
                                                   "Move Failed",
                                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // The folder we moved to is inaccessible, use the default location
                            var directory = applicationController.ImageIo.GetDefaultImageRepositoryDirectory();
                            MessageBoxFactory.Show(
                                string.Format(
                                    "Failed to move repository because the new folder is inaccessible. Reverting back to the default directory ({0}), and all images will be re-downloaded.",
                                    directory),
                                "Move Failed",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Options.Playback.ImageRepositoryLocation = directory;
                        }

                        // Set in both failure branches, so the pages are refreshed at the end of
                        // ApplyChanges.
                        NeedsRefreshing = true;

                        // Re-create the directory just in case
                        if (!Directory.Exists(Options.Playback.ImageRepositoryLocation))
                        {
                            Directory.CreateDirectory(Options.Playback.ImageRepositoryLocation);
                        }
                    }
                }
            }
        }

        private void UpdateImageRepositoryInner(object state)
        {
            // If state is not an IProgressListener, null is passed as the listener.
            FileIo.MoveDelete(originalOptions.Playback.ImageRepositoryLocation,
                              Options.Playback.ImageRepositoryLocation,
                              state as IProgressListener);
        }

        /// <summary>
        /// Returns true only when height, width or MaintainOriginalSize changed and the user then
        /// answers Yes. Because of the short-circuit, the question is asked only when something
        /// changed.
        /// </summary>
        private bool ResizeOutputImages()
        {
            return (Options.Playback.ImageHeight != originalOptions.Playback.ImageHeight ||
                    Options.Playback.ImageWidth != originalOptions.Playback.ImageWidth ||
                    Options.Playback.MaintainOriginalSize !=
                    originalOptions.Playback.MaintainOriginalSize)
                   &&
                   MessageBoxFactory.Show(Resources.ResizeImagesMessage, Resources.ResizeImagesTitle,
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /// <summary>
        /// Saves the image at imageLocation once as an original copy, then as an output image for
        /// an empty location and for each tab's output location. An empty path, or a null from the
        /// loader, makes it return without saving. With resizable set and MaintainOriginalSize off,
        /// the output is scaled: an 800x600 source with width 320 and height 240 becomes 320x240.
        /// Otherwise the output is a same-size copy.
        /// </summary>
        private void SaveImageToAll(string imageLocation, bool resizable)
        {
            if (String.IsNullOrEmpty(imageLocation)) return;

            using (var originalImage = ImageIo.LoadImageFromFile(imageLocation, false))
            {
                if (originalImage == null) return;

                var originalCopyLocation =
                    applicationController.ImageIo.GetOriginalImageLocation(imageLocation);
                ImageIo.SaveImage(originalImage, originalCopyLocation, false);

                using (var image = resizable &&
                                   !Options.Playback.MaintainOriginalSize
                                       ? new Bitmap(originalImage, Options.Playback.ImageWidth,
                                                    Options.Playback.ImageHeight)
                                       : new Bitmap(originalImage, originalImage.Width, originalImage.Height))
                {
                    SaveToOutputLocation(String.Empty, imageLocation, image);

                    foreach (var tab in applicationController.UserTabManager.Tabs)
                    {
                        var location = tab.OutputOptions.OutputImageLocation;
                        // Creates the tab's output folder first so that the save into it has a
                        // directory to write to.
                        FileIo.TryCreatePath(location);
                        SaveToOutputLocation(location, imageLocation, image);
                    }
                }
            }
        }

        private void SaveToOutputLocation(string location, string imageLocation, Image img)
        {
            var loc = applicationController.ImageIo.GetOutputLocation(location, imageLocation);
            ImageIo.SaveImage(img, loc, false);
        }

        /// <summary>
        /// Runs on the thread started by UpdateDefaultImage. If the user agrees, it resizes every
        /// tab's output images, then saves the default image with resizing and each logo without
        /// resizing, and finally refreshes the views using CompleteRefresh.
        /// </summary>
        private void UpdateDefaultImageInner()
        {
            var logos = Options.Logos;
            var playback = Options.Playback;

            if (ResizeOutputImages())
            {
                applicationController.OutputImageResizer.ResizeAll(applicationController.UserTabManager.Tabs);
            }

            // Be sure the directory exists, just in case
            FileIo.TryCreatePath(playback.OutputImageLocation);

            // Save but provide the resizing
            SaveImageToAll(playback.DefaultImageLocation, true);

            // Save without resizing
            foreach (var logo in logos.GetLocations(true))
            {
                SaveImageToAll(logo, false);
            }

            applicationController.RefreshAllViews(CompleteRefresh);
            // Cleared after use so that a later apply does not repeat a complete refresh unless a
            // page sets the flag again.
            CompleteRefresh = false;
        }

        private void UpdateDefaultImage()
        {
            ThreadFactory.Create(UpdateDefaultImageInner, "Default image updater", true).Start();
        }

        private void ViewApplyChanges(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// Brings back the device manager's settings if that form was hidden when the dialog
        /// opened, then activates the options form again so it keeps the focus.
        /// </summary>
        private void ViewShown(object sender, EventArgs e)
        {
            if (showDeviceManager)
            {
                DeviceManager.Instance.ShowSettings();
                view.Activate();
            }
        }
    }
}
