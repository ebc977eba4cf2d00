/*
 * Builds every manager and worker the social media application uses and hands most of them this
 * controller, so they can reach one another through its read-only properties. The constructor
 * creates them in a fixed order. LoadApplicationInformationData then reads the saved application
 * file through FileIo and restores messages, global options, accounts, search tokens and tabs.
 * SaveApplicationInformationData gathers the same state back into a preservable and writes it out.
 * The class also resolves a playback device for each tab and records which running instance last
 * synced a tab, using a Guid made per instance. The list of tabs that failed to load is kept
 * between load and save, so those tabs are tried again at the next start.
 */
#region Using directives

using Renlerix.Enterprise.Automation.ChannelBox.Devices;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Commands;
using Renlerix.Enterprise.SocialMedia.Common.Factories;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Managers.Global;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
using Renlerix.Enterprise.SocialMedia.Playback;
using Renlerix.Enterprise.SocialMedia.Playback.QuaveZa;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Workers;
using Renlerix.Enterprise.SocialMedia.Workers.Accounts;
using Renlerix.Enterprise.SocialMedia.Workers.Api;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using Renlerix.Enterprise.SocialMedia.Workers.Refresher;
using MivaTro.Enterprise.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

#endregion

namespace Renlerix.Enterprise.SocialMedia.Workers
{
    public class ApplicationController
    {
        private readonly AccountAuthenticationManager accountAuthenticationManager;
        private readonly AccountController accountController;
        private readonly AccountManager accountManager;
        /// <summary>
        /// Holds tabs whose files could not be found during load and that the user chose to keep.
        /// It is written back as FailedToLoadTabs, and the next load passes each entry to
        /// LoadExistingTab again before the normal tabs.
        /// </summary>
        private readonly IList<TabInformation> failedToLoadTabs;
        private readonly FileIo fileIo;
        private readonly FilterManager filterManager;
        private readonly FindReplaceManager findReplaceManager;
        private readonly ImageIo imageIo;
        private readonly VideoIo videoIo;
        private readonly OutputImagesManager imageManager;
        /// <summary>
        /// Made new for each construction, so two running copies of the application have different
        /// ids; it is written into tab control files and compared in ValidateSyncAttempt.
        /// </summary>
        private readonly Guid instanceId;
        private readonly MainWindowController mainController;
        private readonly OutputImageResizer outputImageResizer;
        private readonly PostFetcher postFetcher;
        private readonly ImageCleaner imageCleaner;
        private readonly PostManipulator postManipulator;
        private readonly PostSetter postSetter;
        private readonly SearchTokenManager searchTokenManager;
        private readonly TabController tabController;
        private readonly UserTabManager userTabManager;
        private readonly WebRequestData webRequestData;
        private readonly CustomDataSourceManager customDataSources;
        /// <summary>
        /// These two are not readonly because LoadApplicationInformationData replaces the empty
        /// instances made in the constructor with the loaded ones.
        /// </summary>
        private FavoriteMessages favoriteMessages;
        private ModeratorMessages modMessages;

        public ApplicationController(MainWindowController mainController)
        {
            // Turns off Nagle's algorithm for connections managed by ServicePointManager across
            // the process, so small request packets are sent at once instead of being held back to
            // be combined.
            ServicePointManager.UseNagleAlgorithm = false;

            this.mainController = mainController;

            userTabManager = new UserTabManager();
            findReplaceManager = new FindReplaceManager();
            filterManager = new FilterManager();
            instanceId = Guid.NewGuid();
            imageManager = new OutputImagesManager();
            // Workers receive this controller before all fields are assigned. A worker constructor
            // that read a property whose field is assigned further down would get null, so the
            // order of these lines matters.
            accountManager = new AccountManager(this);
            postManipulator = new PostManipulator(this);
            tabController = new TabController(this);
            searchTokenManager = new SearchTokenManager();
            imageCleaner = new ImageCleaner(this);
            postFetcher = new PostFetcher(this, tabController);
            outputImageResizer = new OutputImageResizer(this);
            customDataSources = new CustomDataSourceManager(this);

            // These static entry points are bound to this controller here, and the properties they
            // may need are already set by this point.
            GpiController.InitializeController(this);

            DeviceStatusDispatcher.Initialize(this);
            TwitterRateLimitManager.Initialize(this);

            webRequestData = new WebRequestData(this);
            WebRequestFactory.Initialize(webRequestData);

            // One ApiController is shared by AccountController and PostSetter; it is kept only in
            // this local and not exposed as a property.
            ApiController apiController = new ApiController(this);
            accountController = new AccountController(this, apiController);
            postSetter = new PostSetter(this, tabController, apiController);

            fileIo = new FileIo(this);
            imageIo = new ImageIo(this);
            videoIo = new VideoIo(this);
            modMessages = new ModeratorMessages();
            favoriteMessages = new FavoriteMessages();
            failedToLoadTabs = new List<TabInformation>();

            // The authentication store is filled from file during construction, earlier than the
            // rest of the saved data. It is written back only by SaveApplicationData and not by
            // SaveApplicationInformationData.
            accountAuthenticationManager = new AccountAuthenticationManager();
            fileIo.ReadObject(accountAuthenticationManager);
        }

        public AccountAuthenticationManager AccountAuthenticationManager
        {
            get { return accountAuthenticationManager; }
        }

        public AccountController AccountController
        {
            get { return accountController; }
        }

        public AccountManager AccountManager
        {
            get { return accountManager; }
        }

        public FavoriteMessages FavoriteMessages
        {
            get { return favoriteMessages; }
        }

        public FileIo FileIo
        {
            get { return fileIo; }
        }

        public FilterManager FilterManager
        {
            get { return filterManager; }
        }

        public FindReplaceManager FindReplaceManager
        {
            get { return findReplaceManager; }
        }

        public ImageIo ImageIo
        {
            get { return imageIo; }
        }

        public MainWindowController MainController
        {
            get { return mainController; }
        }

        public ModeratorMessages ModeratorMessages
        {
            get { return modMessages; }
        }

        /// <summary>
        /// Read from the global options on every access, so it reflects whatever Internet options
        /// were last loaded or changed.
        /// </summary>
        public bool OfflineMode
        {
            get { return mainController.GlobalOptions.Internet.OfflineMode; }
        }

        public OutputImagesManager OutputImageManager
        {
            get { return imageManager; }
        }

        public OutputImageResizer OutputImageResizer
        {
            get { return outputImageResizer; }
        }

        public PostFetcher PostFetcher
        {
            get { return postFetcher; }
        }

        public PostManipulator PostManipulator
        {
            get { return postManipulator; }
        }

        public PostSetter PostSetter
        {
            get { return postSetter; }
        }

        public Boolean Saving { get; private set; }

        public SearchTokenManager SearchTokenManager
        {
            get { return searchTokenManager; }
        }

        public TabController TabController
        {
            get { return tabController; }
        }

        public CustomDataSourceManager CustomDataSources
        {
            get { return customDataSources; }
        }

        public UserTabManager UserTabManager
        {
            get { return userTabManager; }
        }

        public ImageCleaner ImageCleaner { get { return imageCleaner; } }

        public VideoIo VideoIo { get { return videoIo; } }

        /// <summary>
        /// Does nothing for an unknown account. Otherwise it clears the account's authenticator,
        /// drops it from the authentication store and then asks the main window to prompt for
        /// authentication again.
        /// </summary>
        public void ExpireAuthentication(String accountName, SocialMediaDataSourceType type)
        {
            Account account = AccountManager.GetAccount(accountName, type);
            if (account == null)
            {
                return;
            }

            account.Authenticator = null;
            AccountAuthenticationManager.Remove(account);
            mainController.PromptNeedsAuthentication(account);
        }

        /// <summary>
        /// Resolves the output device for a tab and registers it with the tab controller. Under a
        /// QuaveZa license the tab's playback options are neither read nor changed.
        /// </summary>
        public void ImportDeviceFor(UserTab tab)
        {
            Device device = null;
            if (LicenseManager.Instance.IsQuaveZaLicense)
            {
                // Under this license the tab's PlaybackOptions are not consulted; a fresh
                // QuaveZaDevice is built from the tab's connection information each time.
                device = new QuaveZaDevice(tab.QuaveZaOptions.ConnectionInformation);
            }
            else
            {
                if (tab.PlaybackOptions.Device != null)
                {
                    // A NullDevice returns before tabController.DeviceManager.Add, so that tab
                    // gets no device entry at all.
                    if (tab.PlaybackOptions.Device is NullDevice) return;
                    // Looking the device up by id means tabs that name the same device share the
                    // instance already held by the device manager.
                    device = DeviceManager.Instance.GetDeviceFromId(tab.PlaybackOptions.Device.DeviceId);
                    //if device is found, just use it
                    if (device == null)
                    {
                        // If the manager does not know the id, the tab's own device object is
                        // imported so later lookups by the same id find it.
                        device = tab.PlaybackOptions.Device;
                        DeviceManager.Instance.ImportDevice(device);
                    }
                }
                else if (tab.PlaybackOptions.DeviceInformation != null)
                {
                    // Builds or fetches a device from the older DeviceInformation data and then
                    // clears that data, so the next import takes the Device branch above.
                    device = DeviceUpgradeFactory.CreateOrFetchDevice(tab.PlaybackOptions.DeviceInformation);
                    DeviceManager.Instance.ImportDevice(device);
                    tab.PlaybackOptions.DeviceInformation = null;
                }
                // When neither Device nor DeviceInformation is set, device is still null here, so
                // the tab's device is set to null and null is registered for the tab.
                tab.PlaybackOptions.Device = device;
            }
            tabController.DeviceManager.Add(tab, device);
        }

        /// <summary>
        /// Must run after construction, because it uses accountController, fileIo and the other
        /// workers. Accounts and search tokens are restored before any tab is loaded, and image
        /// housekeeping starts only after all tabs are in place.
        /// </summary>
        public void LoadApplicationInformationData()
        {
            ApplicationInformationPreservable preservable = new ApplicationInformationPreservable();
            fileIo.ReadObject(preservable);

            modMessages = preservable.ModMessages;
            // The stored list names are replaced with the current resource strings after loading.
            ModeratorMessages.Name = Properties.Resources.ModeratorMessages;
            foreach (UserPost modPost in ModeratorMessages.Posts)
            {
                // Moderator posts are forced to the Moderator type and their images are taken from
                // file paths, while favourite images below go through SaveImageFromUrl.
                modPost.PostType = SocialMediaDataSourceType.Moderator;
                imageIo.SaveImageFromFile(modPost.AvatarUrl);
                imageIo.SaveImageFromFile(modPost.PostImageUrl);
            }
            imageIo.TryCreateDefaultModImage();
            favoriteMessages = preservable.FavoriteMessages;
            FavoriteMessages.Name = Properties.Resources.FavoritesText;
            foreach (UserPost post in FavoriteMessages.Posts)
            {
                imageIo.SaveImageFromUrl(post.AvatarUrl);
                imageIo.SaveImageFromUrl(post.PostImageUrl);
            }

            mainController.GlobalOptions.Appearance.LoadOptions(preservable.Appearance);
            mainController.GlobalOptions.Playback.LoadOptions(preservable.Playback);
            mainController.GlobalOptions.Logos.LoadOptions(preservable.Logos);
            mainController.GlobalOptions.Gpi.LoadOptions(preservable.Gpi);
            mainController.GlobalOptions.Languages.LoadOptions(preservable.Languages);
            mainController.GlobalOptions.Internet.LoadOptions(preservable.Internet);
            // Called after the Internet options are loaded, so the network status shown matches
            // the saved offline setting.
            mainController.UpdateNetworkStatus();

            imageIo.TryCreateDefaultLogos(mainController.GlobalOptions.Logos);

            // Uses the Gpi settings just read from the file to decide whether to open the port at
            // startup.
            if (preservable.Gpi.ConnectOnStartup)
            {
                GpiController.Instance.Enable(preservable.Gpi.Port);
            }

            if (String.IsNullOrEmpty(mainController.GlobalOptions.Playback.OutputImageLocation))
            {
                mainController.GlobalOptions.Playback.OutputImageLocation = imageIo.GetDefaultOutputImageDirectory();
            }

            // The repository path falls back to the default when it is empty or when
            // FileIo.TryAccessInner returns false for it; whichever path results is then created
            // if it does not exist.
            if (String.IsNullOrEmpty(mainController.GlobalOptions.Playback.ImageRepositoryLocation) ||
                !FileIo.TryAccessInner(mainController.GlobalOptions.Playback.ImageRepositoryLocation))
            {
                mainController.GlobalOptions.Playback.ImageRepositoryLocation = imageIo.GetDefaultImageRepositoryDirectory();
            }
            if (!Directory.Exists(mainController.GlobalOptions.Playback.ImageRepositoryLocation))
            {
                Directory.CreateDirectory(mainController.GlobalOptions.Playback.ImageRepositoryLocation);
            }

            if (!String.IsNullOrEmpty(mainController.GlobalOptions.Playback.DefaultImageLocation))
            {
                imageIo.SaveImageFromFile(mainController.GlobalOptions.Playback.DefaultImageLocation);
            }

            findReplaceManager.Insert(preservable.FindReplacePairs);
            filterManager.Insert(preservable.FilterWords);

            foreach (Account account in preservable.Accounts)
            {
                accountController.AddExistingAccount(account);
            }
            foreach (SearchToken token in preservable.SearchTokens)
            {
                searchTokenManager.Add(token);
            }

            // Previously failed tabs are tried first. A tab that fails again goes back into
            // failedToLoadTabs only if the user answers Yes again.
            foreach (TabInformation failedToLoadTabInfo in preservable.FailedToLoadTabs)
            {
                LoadExistingTab(failedToLoadTabInfo);
            }

            List<TabInformation> tabs = preservable.Tabs.ToList();
            // Sorted by saved Index so pages are created in their saved order; for example,
            // indices 2, 0, 1 are loaded as 0, 1, 2.
            tabs.Sort((a, b) => a.Index.CompareTo(b.Index));

            foreach (TabInformation tabInfo in tabs)
            {
                LoadExistingTab(tabInfo);
            }

            // The blank images are made only after all tabs are loaded, and the image cleaner is
            // started last.
            ImageIo.TryCreateBlankImage();
            ImageIo.TryCreateOutputBlankImage(String.Empty);
            imageCleaner.Start();
        }

        public void LoadDeviceManager()
        {
            // These are the device types handed to the new DeviceManager along with the devices
            // file location.
            Type[] types = { typeof(LyricDevice), typeof(ChannelBoxDevice) };
            DeviceManager deviceManager = new DeviceManager(FileIo.DevicesFileLocation, types)
                {
                    Logger = LogManager.GetLogger("DeviceManager"),
                    ShowLyricBottomPanel = false,
                    HideLyricFrameBufferPanel = true,
                    MaximumAvailableFrameBuffers = 2
                };
            // Both handlers are attached before Startup, so any removal or status change raised
            // while the manager starts already reaches the tab controller and the status
            // dispatcher.
            deviceManager.Devices.ItemRemoved += DeviceRemovedFromManager;
            deviceManager.StatusChanged += DeviceStatusChanged;
            deviceManager.Startup(false, false, false);
        }

        /// <summary>
        /// Copies the favourites list before starting the thread, so the worker goes through a
        /// snapshot rather than the live list. Application data is then saved on the calling
        /// thread's context when one exists.
        /// </summary>
        public void MessageAddedToFavorites()
        {
            ThreadFactory
                .Create(MessageAddedToFavoritesInner, "Favorites Added", true)
                .Start(Tuple.Create(FavoriteMessages.Posts.ToList(), System.Threading.SynchronizationContext.Current));
        }

        public void RefreshAllPages()
        {
            foreach (UserTabPage page in userTabManager.Pages)
            {
                // A partial refresh of every page with no selected list passed.
                tabController.RefreshPage(page, null, RefreshSequenceType.Partial);
            }
        }

        public void RefreshAllViews(Boolean completeRefresh)
        {
            foreach (UserTabPage page in userTabManager.Pages)
            {
                page.RefreshViews(completeRefresh);
            }
        }

        public void RefreshOnLoad(UserTabPage view, RefreshSequenceType type)
        {
            tabController.RefreshPage(view, null, type);
        }

        /// <summary>
        /// Removes the account from the input options of every tab, using the list's own Remove
        /// matching.
        /// </summary>
        public void RemoveAccountFromTabs(Account account)
        {
            foreach (UserTab tab in userTabManager.Tabs)
            {
                tab.InputOptions.Accounts.Remove(account);
            }
        }

        public void RemoveSearchTokenFromTabs(SearchToken token)
        {
            foreach (UserTab tab in userTabManager.Tabs)
            {
                // Matching ignores case, so removing a token named "News" also removes one named
                // "news".
                tab.InputOptions.SearchTokens.RemoveAll(i => i.Name.EqualsIgnoreCase(token.Name));
            }
        }

        public void RenameSearchTokenInTabs(String oldName, String newName)
        {
            foreach (UserTab tab in userTabManager.Tabs)
            {
                // The tokens are renamed in place. Only their Name changes while the lazy query is
                // being enumerated, and the list itself is not modified.
                IEnumerable<SearchToken> sameNameTokens = tab.InputOptions.SearchTokens.Where(i => i.Name.EqualsIgnoreCase(oldName));
                foreach (SearchToken token in sameNameTokens)
                {
                    token.Name = newName;
                }
            }
        }

        /// <summary>
        /// Writes the authentication store first and then the rest of the application data.
        /// </summary>
        public void SaveApplicationData()
        {
            fileIo.WriteObject(accountAuthenticationManager);
            SaveApplicationInformationData();
        }

        /// <summary>
        /// Saving stays true while the data is gathered and written.
        /// </summary>
        public void SaveApplicationInformationData()
        {
            Saving = true;
            ApplicationInformationPreservable preservable = new ApplicationInformationPreservable();
            // Save settings
            foreach (UserTab tab in userTabManager.Tabs)
            {
                UserTabPage page = userTabManager.GetPage(tab);
                // Each tab's page saves its own tab first. Only Username and WorkingDirectory are
                // kept here, and LoadExistingTab passes these two to FileIo.FindTab to find the
                // tab again.
                page.Controller.SaveTab();
                IFilterType type = page.Controller.SelectedList();
                preservable.Tabs.Add(new TabInformation
                {
                    Username = tab.GeneralOptions.Username,
                    WorkingDirectory = tab.GeneralOptions.WorkingDirectory,
                    SelectedList = type != null ? type.Clone() : null,
                    Index = mainController.GetTabIndex(page.Tab)
                });
            }

            // Most values are stored as the live objects. Find/replace pairs, filter words and
            // failed tabs are copied, so later changes to those managers do not alter what is
            // written.
            preservable.ModMessages = ModeratorMessages;
            preservable.FavoriteMessages = FavoriteMessages;
            preservable.Accounts = accountManager.Accounts;
            preservable.SearchTokens = searchTokenManager.GetAll();
            preservable.Appearance = mainController.GlobalOptions.Appearance;
            preservable.Languages = mainController.GlobalOptions.Languages;
            preservable.Internet = mainController.GlobalOptions.Internet;
            preservable.Gpi = mainController.GlobalOptions.Gpi;
            preservable.Playback = mainController.GlobalOptions.Playback;
            preservable.Logos = mainController.GlobalOptions.Logos;
            preservable.FindReplacePairs = findReplaceManager.GetCopyOfAll();
            preservable.FilterWords = filterManager.GetCopyOfAll();
            preservable.FailedToLoadTabs = failedToLoadTabs.ToList();

            fileIo.WriteObject(preservable);
            Saving = false;
        }

        /// <summary>
        /// Reads the tab's control data and returns true only when another instance is recorded as
        /// last to sync. An empty Guid, meaning the record was cleared, or this instance's own id
        /// both return false.
        /// </summary>
        public Boolean ValidateSyncAttempt(UserTab tab)
        {
            ControlPreservable preservable = new ControlPreservable { UserTab = tab };
            fileIo.ReadObject(preservable);

            if (preservable.LastToSync.Equals(Guid.Empty) || instanceId.Equals(preservable.LastToSync))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// With clear set, Guid.Empty is written, so ValidateSyncAttempt returns false in every
        /// instance until an instance writes its id again. The recent commands are stored with the
        /// record.
        /// </summary>
        public void WriteInstanceControl(UserTab tab, Boolean clear, List<ICommand> recent)
        {
            ControlPreservable preservable = new ControlPreservable
            {
                UserTab = tab,
                LastToSync = clear ? Guid.Empty : instanceId,
                LastCommands = recent,
            };

            fileIo.WriteObject(preservable);
        }

        /// <summary>
        /// Runs when the device manager's device list raises ItemRemoved; the device is removed
        /// from every tab that uses it.
        /// </summary>
        private void DeviceRemovedFromManager(Device device)
        {
            tabController.DeviceManager.RemoveDeviceFromTabs(device);
        }

        /// <summary>
        /// Forwards each device status change raised by the device manager to the shared status
        /// dispatcher.
        /// </summary>
        private void DeviceStatusChanged(Device device)
        {
            DeviceStatusDispatcher.Instance.Dispatch(device);
        }

        private void LoadExistingTab(TabInformation info)
        {
            // FindTab returns null when no tab exists for the given username and working
            // directory. The user is then asked whether to try again next time, the answer is
            // logged, and no page is created.
            UserTab tab = fileIo.FindTab(info.Username, info.WorkingDirectory);
            if (tab == null)
            {
                //could not load tab
                String message = String.Format(Properties.Resources.FailedToLoadTabPart1, info.Username, info.WorkingDirectory);
                Boolean tryReload = MessageBoxFactory.Show(String.Format(Properties.Resources.FailedToLoadTabPart2, message), Properties.Resources.FailedToLoadTabTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;

                if (tryReload)
                {
                    failedToLoadTabs.Add(info);
                }

                LogManager.Log("ApplicationController", String.Format("{0}. User chose to reload tab? {1}", message, tryReload), LogLevel.Info);
                return;
            }

            // For a found tab the page is created and registered first, because ImportDeviceFor
            // and the playback control toggle both act on a tab that is already registered.
            UserTabPage tabPage = mainController.CreateAndAddTab(tab.GeneralOptions.Username);
            userTabManager.AddExisting(tabPage, tab);
            ImportDeviceFor(tab);
            tabController.TogglePlaybackControls(tabPage);
            if (!String.IsNullOrEmpty(tab.OutputOptions.DefaultImageLocation))
            {
                imageIo.SaveImageFromFile(tab.OutputOptions.DefaultImageLocation);
            }
            // The refresh passes the saved selected list, so the page reopens on the list it
            // showed when last saved.
            tabController.RefreshPage(tabPage, info.SelectedList, RefreshSequenceType.PartialOnLoad);
        }

        /// <summary>
        /// Runs on the worker thread and receives the snapshot list and the caller's
        /// synchronization context. The images for those posts are saved once for each open page.
        /// </summary>
        private void MessageAddedToFavoritesInner(Object state)
        {
            Tuple<List<UserPost>, System.Threading.SynchronizationContext> input =
                (Tuple<List<UserPost>, System.Threading.SynchronizationContext>) state;
            List<UserPost> posts = input.Item1;
            foreach (UserTabPage page in UserTabManager.Pages)
            {
                ImageIo.SaveImages(posts, page.Controller, page.Controller.UserTab);
            }
            // When a context was captured, as on a Windows Forms UI thread, the save is posted
            // back to it so the save runs on that thread; without one it runs here on the worker.
            if (input.Item2 != null)
            {
                input.Item2.Post(_ => SaveApplicationInformationData(), null);
            }
            else
            {
                SaveApplicationInformationData();
            }
        }
    }
}
