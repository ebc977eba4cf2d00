/*
 * Connects one user tab page view to the application-wide managers. It fills the view's list box
 * with filter lists, loads filtered posts into the input list, and moves posts between input and
 * output while storing insert and delete commands. It also drives the playback controller for the
 * tab's device and writes posts, blacklist, playback state and tab settings through FileIo. Most
 * public members that touch the view first check InvokeRequired and, off the UI thread, call
 * themselves again through Invoke. UserTab is looked up from the view once and cached, and every
 * per-tab option is read through it. Output and playback writes run on threads from ThreadFactory;
 * Write sets the view's LockMove while it saves, and the move and write methods return early while
 * LockMove is set.
 */
namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Automation.Devices;
    using Commands;
    using Common.UserInterface;
    using Factories;
    using MivaTro.Enterprise.Infrastructure.Extensions;
    using MivaTro.Enterprise.Infrastructure.UserInterface;
    using Objects;
    using Objects.Filters;
    using Objects.Playback;
    using Objects.Preservables;
    using SocialMedia.Playback;
    using Properties;
    using TabOptions;
    using UserInterface.EditPosts;
    using Workers;
    using Workers.Io;
    using MivaTro.Enterprise.Logging;

    public class UserTabPageController
    {
        /// <summary>
        /// Composite format that joins a short date and a short time with one space; FormatPostTime
        /// uses it for posts not created today.
        /// </summary>
        public const string LongDateTimeFormat = "{0} {1}";
        private readonly ApplicationController applicationController;
        private readonly CommandExecutorManager commandExecutorManager;
        private readonly OutputImageController imageController;
        private readonly ImageStore imageStore;
        private readonly MainWindowController mainWindowController;
        private readonly PostEditorManager postEditor;
        private readonly TabController tabController;
        private readonly UserTabPage view;
        /// <summary>
        /// Built once in the constructor and reused by ResetInput, which reads its option checkbox
        /// after each showing and then sets it back to false so the next showing starts unchecked.
        /// </summary>
        private readonly MessageBoxOptionForm resetMessageBox;
        /// <summary>
        /// Device seen at the last UpdateDeviceStatus call, compared by reference to detect that
        /// the tab now uses a different device instance.
        /// </summary>
        private Device currentDevice;
        /// <summary>
        /// Set by LoadPlayback through PlaybackControllerFactory and set to null by
        /// ResetPlaybackControls. The playback methods return early while it is null, except
        /// StopPlayback, which updates the device status instead.
        /// </summary>
        private PlaybackController playbackController;
        /// <summary>
        /// Backing field for UserTab; filled on the first read of that property.
        /// </summary>
        private UserTab userTab;

        /// <summary>
        /// Keeps the shared controllers and creates this tab's own image store, output image
        /// controller, post editor and command executor manager; both playback collections are
        /// constructed with a reference to this controller.
        /// </summary>
        public UserTabPageController(UserTabPage view, MainWindowController mainWindowController,
            ApplicationController applicationController, TabController tabController)
        {
            this.view = view;
            this.mainWindowController = mainWindowController;
            this.applicationController = applicationController;
            this.tabController = tabController;
            imageStore = new ImageStore();
            imageController = new OutputImageController(this.applicationController);
            postEditor = new PostEditorManager(this.applicationController);
            commandExecutorManager = new CommandExecutorManager();
            LastToAir = new LastToAirCollection(this);
            CurrentlyCued = new PlaybackPostsCollection(this);
            resetMessageBox = new MessageBoxOptionForm
            {
                Title = Resources.ResetInputTitle,
                Message = Resources.ResetInputMessage,
                Image = Resources.warning_32,
                Buttons = MessageBoxButtons.YesNo,
                Width = 500
            };
        }

        public bool AutoMovePlayed
        {
            get { return UserTab.PlaybackOptions.AutoMovePlayed; }
        }

        public int AutoMovePlayedCount
        {
            get { return UserTab.PlaybackOptions.AutoMovePlayedCount; }
        }

        public CommandExecutorManager CommandExecutorManager
        {
            get { return commandExecutorManager; }
        }

        public PlaybackPostsCollection CurrentlyCued { get; set; }

        public string DefaultImageLocation
        {
            // Tries the tab's default image first and then the global playback default. When both
            // are null or empty it returns ImageIo.NoImage and stores nothing; otherwise it maps
            // the location to its original location, puts that path into the image store and
            // returns it, so each read of this property also stores the image.
            get
            {
                var imageLocation = UserTab.OutputOptions.DefaultImageLocation;

                if (string.IsNullOrEmpty(imageLocation))
                {
                    imageLocation = mainWindowController.GlobalOptions.Playback.DefaultImageLocation;
                }

                if (string.IsNullOrEmpty(imageLocation))
                {
                    return ImageIo.NoImage;
                }

                var originalImageLocation = applicationController.ImageIo.GetOriginalImageLocation(imageLocation);
                StoreImage(originalImageLocation);
                return originalImageLocation;
            }
        }

        public bool HidePostImage
        {
            get { return UserTab.GeneralOptions.HidePostImage; }
        }

        public Font InputFont
        {
            get { return mainWindowController.GlobalOptions.Appearance.InputAppearance.Font; }
        }

        public LastToAirCollection LastToAir { get; private set; }

        public Font OutputFont
        {
            get { return mainWindowController.GlobalOptions.Appearance.OutputAppearance.Font; }
        }

        public PlaybackController PlaybackController
        {
            get { return playbackController; }
        }

        public bool PopupShowing
        {
            get { return mainWindowController.PopupShowing; }
        }

        public bool ShowCharacterCount
        {
            get { return UserTab.GeneralOptions.ShowCharacterCount; }
        }

        public bool ShowDefaultImage
        {
            get { return UserTab.OutputOptions.UseDefaultImage; }
        }

        public bool ShowPlayCount
        {
            get { return UserTab.GeneralOptions.ShowPlayCount; }
        }

        public UserTab UserTab
        {
            // The null-coalescing assignment asks the user tab manager for the view's tab on the
            // first read and reuses it afterwards; if the manager returns null, the next read asks
            // again.
            get { return userTab ?? (userTab = applicationController.UserTabManager.Get(view)); }
        }

        public UserTabPage View
        {
            get { return view; }
        }

        public bool ShowPostLocation
        {
            get { return UserTab.GeneralOptions.ShowPostLocation; }
        }

        public void AddListsToPage()
        {
            // Off the UI thread, this runs the same method synchronously on the view's thread
            // through Invoke and returns, so the code below only runs on the UI thread; the same
            // pattern recurs in the other view-facing members.
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(AddListsToPage));
                return;
            }
            // Rebuilds the list box in a fixed order: the all-posts entry, moderator messages,
            // favorites, then each account followed by its lists, then the search tokens.
            // SelectList(int) and SelectList(string) rely on positions 0, 1 and 2 for the first
            // three entries.
            view.ClearListBox();
            view.AddList(new UserList
            {
                Name = Resources.AllTweetsText,
                Id = UserList.AllPostsId,
                FilterType = FilterType.AllPosts,
                SocialMediaDataSourceType = SocialMediaDataSourceType.None
            });
            view.AddList(applicationController.ModeratorMessages);
            view.AddList(applicationController.FavoriteMessages);
            foreach (var account in tabController.AccountManager.Get(UserTab))
            {
                view.AddList(account);
                var lists = tabController.GetTabListsForAccount(UserTab, account).ToList();
                // Comparing b with a sorts the account's lists by CreatedAt in descending order,
                // so the newest list appears directly under its account.
                lists.Sort((a, b) => b.CreatedAt.CompareTo(a.CreatedAt));

                foreach (var userList in lists)
                {
                    view.AddList(userList);
                }
            }
            foreach (var token in tabController.SearchTokenManager.Get(UserTab))
            {
                view.AddList(token);
            }
        }

        public void AddNewModeratorMessage()
        {
            // Same fallback as DefaultImageLocation, tab option first and then global, but an
            // empty result becomes the default moderator image key rather than NoImage.
            var imageLocation = UserTab.OutputOptions.DefaultImageLocation;

            if (string.IsNullOrEmpty(imageLocation))
            {
                imageLocation = mainWindowController.GlobalOptions.Playback.DefaultImageLocation;
            }
            var moderatorPost = new ModeratorPost
            {
                CreatedAt = DateTime.Now,
                Id = applicationController.ModeratorMessages.IssueNewMessageId(),
                AvatarUrl = string.IsNullOrEmpty(imageLocation) ? ImageIo.DefaultModeratorImageKey : imageLocation,
                Outputted = false,
                Text = Resources.NewModeratorMessage,
                User = Resources.ModeratorUser,
                RtfFormat = string.Empty
            };

            // When the editor does not save, the new post is dropped; the message id has already
            // been issued by then.
            if (!postEditor.EditPost(moderatorPost, 0).Saved)
            {
                return;
            }

            // The avatar and post image chosen in the editor are saved through ImageIo. An empty
            // post image URL stays an empty string because returnEmpty is true, while an empty
            // avatar becomes NoImage.
            moderatorPost.AvatarLocation = GetModeratorImageLocation(moderatorPost.AvatarUrl);
            moderatorPost.PostImageLocation = GetModeratorImageLocation(moderatorPost.PostImageUrl, true);
            applicationController.ModeratorMessages.Posts.Add(moderatorPost);

            view.ClearInputSelection();
            // The new message goes to the top of the input list, and the application data is saved
            // so the moderator message list is written out.
            view.InsertItemToInput(0, CreateListViewItem(moderatorPost));
            applicationController.SaveApplicationInformationData();
        }

        /// <summary>
        /// For each user name, fetches that user's posts for this view, drops them from favorites,
        /// removes outputted posts from output and the rest from input, and adds the name as a
        /// filter word. The RemovePostsBy call sits before the OR, so it runs for every user even
        /// after favoritesChanged is already true.
        /// </summary>
        public void BlacklistUsers(IEnumerable<string> users)
        {
            var blacklisted = 0;
            var favoritesChanged = false;
            foreach (var user in users)
            {
                var userPosts = applicationController.PostFetcher.GetPostsForUser(view, user);
                favoritesChanged = applicationController.FavoriteMessages.RemovePostsBy(user) > 0 || favoritesChanged;
                RemoveOutputPosts(userPosts.Where(i => i.Outputted).ToList());
                RemoveInputPosts(userPosts.Where(i => !i.Outputted).ToList());
                applicationController.FilterManager.Add(new FilterWord {Word = user});
                ++blacklisted;
            }
            // The favorites list is filtered again only when it is the list showing. The status
            // counts names, not posts: two names give 2 even if one had no posts.
            if (favoritesChanged && view.IsFavoriteList)
            {
                ChangeFilter(applicationController.FavoriteMessages);
            }
            if (blacklisted > 0)
            {
                view.UpdateStatus(string.Format(Resources.BlacklistedUsersFormat, blacklisted), ProgressBarAction.AsIs);
            }
        }

        public void RefreshFilter()
        {
            // Does nothing when no list is selected.
            var filter = view.SelectedList;
            if (filter != null)
                ChangeFilter(filter);
        }

        public void ChangeFilter(IFilterType filter, bool saveListState = true)
        {
            // When saveListState is true, the view's list state is saved before the input and
            // output lists are rebuilt and restored afterwards.
            if (saveListState)
                view.SaveListsState();
            UpdateFilteredPosts(filter);
            if (saveListState)
                view.RestoreListsState();
        }

        public void ClearCanvas()
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(ClearCanvas));
                return;
            }
            if (playbackController == null)
            {
                return;
            }
            playbackController.ClearCanvas(false);
        }

        public void ClearImages()
        {
            imageStore.ClearImages();
        }

        public void ConnectToDevice()
        {
            // A new ConnectionThread wraps the tab's current device on each call; this method does
            // not change the view or playbackController itself.
            var connectionThread = new ConnectionThread(tabController.DeviceManager.Get(UserTab));
            connectionThread.Connect();
        }

        public void CuePlayback()
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(CuePlayback));
                return;
            }
            if (playbackController == null)
            {
                return;
            }
            var items = view.SelectedOutputItems;
            // Cues from the first selected output item, or passes -1 when no output item is
            // selected.
            playbackController.CuePlay(items.Count > 0 ? items[0].Index : -1);
        }

        public void DeselectPosts(List<UserPost> posts)
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(() =>
                {
                    DeselectPosts(posts);
                    return;
                }));
                return;
            }
            view.DeselectPosts(posts);
        }

        public void DisconnectFromDevice()
        {
            var connectionThread = new ConnectionThread(tabController.DeviceManager.Get(UserTab));
            connectionThread.Disconnect();
        }

        public void EditPost(ListView.SelectedListViewItemCollection selectedItems)
        {
            // Exactly one selected item is required; zero or several selections only report a
            // status.
            if (selectedItems.Count == 0)
            {
                view.UpdateStatus(Resources.AtLeastOnePostSelected, ProgressBarAction.AsIs);
                return;
            }
            if (selectedItems.Count > 1)
            {
                view.UpdateStatus(Resources.OnlyOnePostCanBeSelected, ProgressBarAction.AsIs);
                return;
            }
            var post = (UserPost) selectedItems[0].Tag;
            // The editor opens with the font size of the input appearance.
            var editPostResult = postEditor.EditPost(post, GetAppearanceFor(false).Font.Size);
            if (!editPostResult.Saved)
            {
                return;
            }
            // When the view has no input item for the post, a new item is created and appended.
            // Otherwise the existing item's Tag post receives the edited values through CloneFrom,
            // so that item keeps its own post object.
            var item = view.GetInputItemForPost(post);
            if (item == null)
            {
                item = CreateListViewItem(post);
                view.AddItemToInput(item);
            }
            var newPost = (UserPost) item.Tag;
            newPost.CloneFrom(post);
            item.Selected = true;
            // Sending the post to output clears the output selection and places it at
            // NextOutputIndex. Passing false means this is not a rearrange, so the output
            // throttle, URL removal and removal from input all apply.
            if (editPostResult.ToOutput)
            {
                view.ClearOutputSelection();
                MoveToOutput(new[] {item}, view.NextOutputIndex(), false);
            }
            // Moderator images are saved again through ImageIo after an edit, and the application
            // data is saved so the moderator list on disk matches.
            if (newPost.IsMod)
            {
                newPost.AvatarLocation = GetModeratorImageLocation(newPost.AvatarUrl);
                newPost.PostImageLocation = GetModeratorImageLocation(newPost.PostImageUrl, true);
                applicationController.SaveApplicationInformationData();
            }
            StoreImage(newPost.AvatarLocation);
            if (newPost.HasPostImageAndLocation)
            {
                StoreImage(newPost.PostImageLocation);
            }
            view.RedrawInputItem(item);
            item.EnsureVisible();
            // The edit ends with a background write of the output posts.
            WriteAllPosts();
        }

        public void EditSettings()
        {
            mainWindowController.RegisterActivated();
            // The RefreshControlsChanged handler is attached only while the options dialog is
            // open, so changes to the refresh controls reach the view at once. It is detached
            // before the editor is disposed, and the views are then redrawn.
            using (var tabEditor = new TabOptionsEditorFormController(applicationController, this))
            {
                tabEditor.RefreshControlsChanged += GeneralOptionsControlRefreshControlsChanged;
                tabEditor.ShowOptionsDialog(UserTab);
                tabEditor.RefreshControlsChanged -= GeneralOptionsControlRefreshControlsChanged;
                view.RefreshViews(false);
            }
            mainWindowController.UnregisterActivated();
        }

        public void RemoveAfterAir(IList<UserPost> posts)
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(() =>
                {
                    RemoveAfterAir(posts);
                    return;
                }));
                return;
            }
            // Aired posts are removed from output only when delete-after-air or
            // blacklist-after-air is on. Blacklist-after-air also records them in the tab's
            // blacklist first; with both options off, they stay in output.
            if (UserTab.PlaybackOptions.DeleteAfterAir || UserTab.PlaybackOptions.BlacklistAfterAir)
            {
                if (UserTab.PlaybackOptions.BlacklistAfterAir)
                {
                    tabController.BlacklistManager.Add(UserTab, posts);
                }
                RemoveOutputPosts(posts);
            }
        }

        public void FinishPlayback()
        {
            // Selects the next item to air while the aired items are still in the list, then
            // removes them.
            view.SelectNextToAir();
            // ToList takes a snapshot, so LastToAir can still be cleared after RemoveAfterAir has
            // removed its posts from output.
            RemoveAfterAir(LastToAir.ToList());
            LastToAir.Clear(false);
        }

        public void ForceStopPlayback()
        {
            if (playbackController == null)
            {
                return;
            }
            // Both playback collections are emptied before the play thread is killed and playback
            // is stopped.
            CurrentlyCued.Clear(true);
            LastToAir.Clear(false);
            playbackController.KillPlayThread();
            playbackController.StopPlayback();
        }

        public string FormatPostTime(UserPost post)
        {
            // Shows elapsed time unless ShowPostTimeInstead is set. Then a post from today shows
            // only the short time, and an older post shows the short date, a space and the short
            // time.
            if (!UserTab.GeneralOptions.ShowPostTimeInstead)
                return PostFormatter.FormatElapsedTime(post);

            if (post.CreatedAt.Date == DateTime.Now.Date)
                return post.CreatedAt.ToShortTimeString();

            return string.Format(LongDateTimeFormat, post.CreatedAt.ToShortDateString(), post.CreatedAt.ToShortTimeString());
        }

        public ListAppearanceObject GetAppearanceFor(bool outputted)
        {
            // Input and output have separate appearance settings; false selects the Input
            // appearance.
            return !outputted
                ? GetAppearanceFor(AppearanceType.Input)
                : GetAppearanceFor(AppearanceType.Output);
        }

        public ListAppearanceObject GetAppearanceFor(AppearanceType type)
        {
            return mainWindowController.GlobalOptions.Appearance.GetAppearanceFor(type);
        }

        public Device GetDevice()
        {
            return applicationController.TabController.DeviceManager.Get(UserTab);
        }

        public Image GetImage(string filename)
        {
            return imageStore.GetImage(filename);
        }

        public Image GetCustomImage(string dataSource)
        {
            return applicationController.CustomDataSources.GetIcon(dataSource);
        }

        public int GetLineCountFor(bool outputted)
        {
            return !outputted
                ? mainWindowController.GlobalOptions.Appearance.InputLineCount
                : mainWindowController.GlobalOptions.Appearance.OutputLineCount;
        }

        public int GetNextCueIndex()
        {
            // Off the UI thread, the result is captured in a local variable through a closure
            // during the synchronous Invoke.
            if (view.InvokeRequired)
            {
                var index = 0;
                view.Invoke(new Action(() =>
                {
                    index = GetNextCueIndex();
                    return;
                }));
                return index;
            }
            // Takes the output index after the last cued post, wrapping to 0 after the final item,
            // then skips indices held by posts in LastToAir. With 5 output items, a last cue at
            // index 4 gives 0; a last cue at 1 with index 2 on air gives 3.
            var lastCued = CurrentlyCued.LastOrDefault();
            if (lastCued == null)
            {
                return 0;
            }
            var item = view.GetOutputItemForPost(lastCued);
            if (item == null)
            {
                return 0;
            }
            // When skipping runs past the last index, 0 is returned without checking whether index
            // 0 is on air. No cued post, or a cued post that is no longer in output, also gives 0.
            var nextIndex = item.Index < view.OutputCount - 1 ? item.Index + 1 : 0;
            while (ContainedInLastToAir(nextIndex))
            {
                nextIndex++;
                if (nextIndex == view.OutputCount)
                {
                    return 0;
                }
            }
            
            return nextIndex;
        }

        public void HidePreview(bool ignoreVideo)
        {
            mainWindowController.HidePreview(ignoreVideo);
        }

        public bool IsFavorite(UserPost post)
        {
            return applicationController.FavoriteMessages.Contains(post);
        }

        public void LoadPlayback()
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(LoadPlayback));
                return;
            }
            var device = tabController.DeviceManager.Get(UserTab);
            // The device must be connected, except for QuaveZaDevice instances, which are loaded
            // whatever their connection state.
            if (!device.Connected && !(device is SocialMedia.Playback.QuaveZa.QuaveZaDevice))
            {
                return;
            }
            // Each load replaces playbackController with a new instance from the factory. If the
            // factory returns null, playback stays unloaded and StartLoad is not called.
            playbackController = PlaybackControllerFactory.Create(device, applicationController, this, view);
            if (playbackController == null)
            {
                return;
            }
            playbackController.StartLoad();
        }

        public void MoveToInput(IEnumerable<UserPost> posts)
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(() =>
                {
                    MoveToInput(posts);
                    return;
                }));
                return;
            }
            // Posts that have no item in the output list are dropped; the rest are inserted at the
            // top of input.
            var list = posts.Select(view.GetOutputItemForPost).Where(i => i != null).ToList();
            MoveToInput(list, 0);
        }

        public void MoveToInput(IList<ListViewItem> items, int startIndex, bool rearrange = false)
        {
            // Does nothing while LockMove is set by a background Write.
            if (view.LockMove)
            {
                return;
            }
            var favoritesChanged = false;

            foreach (var item in items)
            {
                var post = (UserPost) item.Tag;
                var favoriteNotAdded = false;

                // With rearrange, only the moderator messages list is reordered here. On other
                // lists this branch does nothing, but non-moderator posts still reach the
                // insertion below.
                if (rearrange)
                {
                    if (view.IsModMessagesList)
                    {
                        applicationController.ModeratorMessages.Move(post, startIndex);
                        view.InsertItemToInput(startIndex, item);
                    }
                }
                else if (view.IsFavoriteList && !post.IsMod)
                {
                    // Add returns false for a post that is already a favorite; such a post is not
                    // inserted into the view again.
                    favoriteNotAdded = !applicationController.FavoriteMessages.Add(post);
                    favoritesChanged = favoritesChanged || !favoriteNotAdded;
                }
                else
                {
                    // Moving out of output records a delete command with the item's index before
                    // it leaves the list, drops its output image and video, and restores any URLs
                    // that were stripped when it went to air.
                    commandExecutorManager.StoreNewDeleteCommand(post, item.Index);
                    RemoveFromOutput(UserTab, post, item);
                    imageController.DeleteSingleOutputImage(UserTab, post);
                    applicationController.VideoIo.DeleteOutputVideoAsync(UserTab, post);
                    post.Outputted = false;
                    if (!post.IsMod)
                    {
                        PostUrlRemover.TryRestoreUrls(post, UserTab);
                    }
                }
                // Moderator posts are not inserted here. Other posts go into the tab's input store
                // unless the favorites list is showing, and into the view unless they were already
                // favorites.
                if (!post.IsMod)
                {
                    if (!view.IsFavoriteList)
                    {
                        tabController.PostsManager.InsertToInput(UserTab, new[] {post});
                    }
                    if (!view.IsFavoriteList || !favoriteNotAdded)
                    {
                        view.InsertItemToInput(startIndex, item);
                    }
                }
            }
            if (favoritesChanged)
            {
                applicationController.MessageAddedToFavorites();
            }
            // The write and the possible automatic refresh run even for an empty items list, and
            // the status then reports 0.
            WriteAndAttemptRefresh();
            if (!rearrange)
            {
                view.UpdateStatus(string.Format(Resources.MovedToInputFormat, items.Count), ProgressBarAction.AsIs);
            }
        }

        /// <summary>
        /// Each item is inserted at the same startIndex. In the stored output, a batch of posts not
        /// already in output therefore ends in reverse order: A then B becomes B, A.
        /// </summary>
        public void MoveToOutput(IList<ListViewItem> items, int startIndex, bool rearrange = false)
        {
            if (view.LockMove)
            {
                return;
            }
            var success = true;
            foreach (var item in items)
            {
                // The throttle stops the batch at the first item that would go past
                // OutputThrottle; items already moved stay, and the moved-count status is skipped.
                // With a throttle of 10, 9 posts in output and 3 items, one item moves. Rearranges
                // ignore the limit.
                if (view.OutputCount >= UserTab.GeneralOptions.OutputThrottle && !rearrange)
                {
                    view.UpdateStatus(Resources.OutputLimitExceeded, ProgressBarAction.AsIs);
                    view.RefreshViews();

                    success = false;
                    break;                  
                }
                var post = (UserPost) item.Tag;
                // When auto-move is on, a post whose play count has reached the limit gets its
                // count reset before it goes out again.
                if (!rearrange && AutoMovePlayed && post.PlayCount >= AutoMovePlayedCount)
                {
                    post.ResetPlayCount();
                }
                // Moderator posts are cloned instead of moved. The clone gets a new id, takes the
                // original's place in LastToAir, and ReorderOutputPost uses the original id to
                // find and remove an output entry that still carries it.
                if (post.IsMod)
                {
                    var originalId = post.Id;
                    var postClone = CloneModPost((post as ModeratorPost), UserTab);
                    LastToAir.Swap(post, postClone);
                    post = postClone;
                    ReorderOutputPost(startIndex, post, originalId);
                }
                else
                {
                    // URLs are stripped only on a fresh move, not on a rearrange. On the favorites
                    // list, the input side is left untouched.
                    if (!rearrange)
                    {
                        PostUrlRemover.TryRemoveUrls(post, UserTab);
                    }
                    if (!view.IsFavoriteList)
                    {
                        RemoveFromInput(UserTab, post, item);
                    }
                    ReorderOutputPost(startIndex, post, string.Empty);
                }
                post.Outputted = true;
                // The output image is saved for each post as it is moved.
                imageController.SaveSingleOutputImage(UserTab, post);
                view.InsertItemToOutput(startIndex, item, post);
            }

            // A fresh move hands the posts to VideoIo, which saves their output videos and writes
            // all posts asynchronously; a rearrange only starts a background write.
            if (!rearrange)
            {
                applicationController.VideoIo.SaveOutputVideosAndWriteAllPostsAsync(
                    (from i in items select i.Tag).OfType<UserPost>().ToList(), UserTab);
            }
            else
            {
                WriteAllPosts();
            }
            // With bool operands, & evaluates both sides and gives the same result as && here.
            if (!rearrange & success)
                view.UpdateStatus(string.Format(Resources.MovedToOutputFormat, items.Count), ProgressBarAction.AsIs);
        }

        public void PauseRelease()
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(PauseRelease));
                return;
            }
            if (playbackController == null)
            {
                return;
            }
            playbackController.PauseRelease();
        }

        public void PlaybackPostsFileChanged()
        {
            // Reads cued and on-air posts back from the playback file and sets both collections
            // through SilentSet.
            var playback = new PlaybackPostsPreservable
            {
                UserTab = UserTab
            };
            applicationController.FileIo.ReadObject(playback);
            CurrentlyCued.SilentSet(playback.Cued);
            // Compares the on-air posts as sets, with Contains in both directions, so a change in
            // order alone does not count. Following items is requested only when the set changed
            // and FollowPlaybackOnly is off.
            var shouldRefreshQuerys = !LastToAir.All(i => playback.OnAir.Contains(i)) ||
                                      !playback.OnAir.All(i => LastToAir.Contains(i));
            LastToAir.SilentSet(playback.OnAir);
            RefreshPlayback(shouldRefreshQuerys && !UserTab.PlaybackOptions.FollowPlaybackOnly);
        }

        public void PostsFileChanged()
        {
            // Stops when the application rejects a sync for this tab. After syncing files and
            // fixing output integrity, it filters the selected list again; the finished status is
            // posted only when a list is selected.
            if (!applicationController.ValidateSyncAttempt(UserTab))
                return;
            view.UpdateStatus(string.Format(Resources.SynchronizingPosts, UserTab.GeneralOptions.Username),
                              ProgressBarAction.Start);
            tabController.SyncFiles(UserTab, view);
            tabController.FixOutputIntegrity(view, UserTab);
            var selectedList = SelectedList();
            if (selectedList == null)
                return;
            ChangeFilter(selectedList);
            view.UpdateStatus(string.Format(Resources.FinishedSynchronizingPosts, UserTab.GeneralOptions.Username),
                              ProgressBarAction.Stop);
        }

        public void Refresh()
        {
            tabController.RefreshPage(view, null, Workers.Refresher.RefreshSequenceType.Partial);
        }

        public void RefreshPlayback(bool followItems = true)
        {
            if (view.InvokeRequired)
            {
                // Invoke passes followItems on as an argument. Scrolling to the air item needs
                // both this flag and the tab's FollowItems option.
                view.Invoke(new Action<bool>(RefreshPlayback), followItems);
                return;
            }
            if (followItems && UserTab.PlaybackOptions.FollowItems)
            {
                view.EnsureAirItemVisibility();
            }
            view.RefreshViews(false);
        }

        public void ResetInput()
        {
            // A reset is refused while the view is updating.
            if (view.Updating)
            {
                view.UpdateStatus(Resources.ResetCannotOccurDuringRefresh, ProgressBarAction.AsIs);
                return;
            }
            // Unless the warning is suppressed, asks for confirmation. The suppress checkbox is
            // stored, and the application data saved, only when the answer is Yes and the value
            // differs from the current setting.
            if (!mainWindowController.GlobalOptions.Appearance.SuppressResetWarning)
            {
                var result = resetMessageBox.ShowDialog();
                var suppress = resetMessageBox.OptionValue;
                resetMessageBox.OptionValue = false;
                if (result != DialogResult.Yes)
                {
                    return;
                }
                if (mainWindowController.GlobalOptions.Appearance.SuppressResetWarning != suppress)
                {
                    mainWindowController.GlobalOptions.Appearance.SuppressResetWarning = suppress;
                    applicationController.SaveApplicationInformationData();
                }
            }
            // Selects the all-posts list, removes every input post without blacklisting, clears
            // and writes the tab's blacklist, then starts a refresh.
            SelectList(0);
            RemovePosts(view.InputPosts, true, false);
            tabController.BlacklistManager.Clear(UserTab);
            WriteBlacklist();
            Refresh();
        }

        public void ReloadPlayback()
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(ReloadPlayback));
                return;
            }
            if (playbackController == null)
            {
                return;
            }
            playbackController.StartLoad();
        }

        public void RemoveOutputImages(IEnumerable<UserPost> output)
        {
            imageController.DeleteOutputImages(UserTab, output);
        }

        public void RemovePosts(IEnumerable<ListViewItem> items, bool isInput, bool blacklist)
        {
            // Blacklists first when asked, then removes the posts from the side that isInput
            // names.
            var posts = (from item in items select item.Tag as UserPost).ToList();
            if (blacklist)
            {
                tabController.BlacklistManager.Add(UserTab, posts);
            }
            if (isInput)
            {
                // On the favorites list, removing input posts only unfavorites non-moderator
                // posts, which stay in the tab's input store. The list is refreshed only when at
                // least one post was removed.
                if (view.IsFavoriteList)
                {
                    var removed = false;
                    foreach (var post in posts)
                    {
                        if (!post.IsMod)
                        {
                            removed = applicationController.FavoriteMessages.Remove(post) || removed;
                        }
                    }
                    if (removed)
                    {
                        applicationController.MessageAddedToFavorites();
                        if (view.IsFavoriteList)
                        {
                             ChangeFilter(applicationController.FavoriteMessages);
                        }
                    }
                }
                else
                {
                    RemoveInputPosts(posts);
                }
            }
            else
            {
                RemoveOutputPosts(posts);
            }
        }

        public void RemoveUnusedImages()
        {
            imageStore.RemoveUnusedImages();
        }

        public void ResetPlayCounts()
        {
            // Only when auto-move is on: resets every post in a copy of output whose play count
            // has reached AutoMovePlayedCount. With a limit of 3, posts with 3 or more plays are
            // reset.
            if (UserTab.PlaybackOptions.AutoMovePlayed)
            {
                var currentOutput = tabController.PostsManager.GetCopyOfOutput(UserTab);
                ResetPlayCounts(from i in currentOutput where i.PlayCount >= UserTab.PlaybackOptions.AutoMovePlayedCount select i);
            }
        }

        public void ResetPlayCounts(IEnumerable<UserPost> userPosts)
        {
            // Redraws the views once after resetting all the given posts.
            foreach (var post in userPosts)
                post.ResetPlayCount();
            view.RefreshViews(false);
        }

        public void SaveOutputImages(IEnumerable<UserPost> output)
        {
            imageController.SaveOutputImages(UserTab, output);
        }

        public void SaveTab()
        {
            // Writes the tab settings object through FileIo; nothing is written when UserTab
            // resolves to null.
            var tab = UserTab;
            if (tab == null)
                return;
            applicationController.FileIo.WriteObject(tab);
        }

        public void SelectList(IFilterType list)
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(() =>
                {
                    SelectList(list);
                    return;
                }));
                return;
            }
            // The second argument tells the view whether this is the moderator messages list,
            // judged by its id.
            view.SelectList(list, list.Id.Equals(ModeratorMessages.ModMessagesId));
        }

        public void SelectList(int list)
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(() =>
                {
                    SelectList(list);
                    return;
                }));
                return;
            }
            // Index 1 is the moderator messages entry in the order built by AddListsToPage.
            view.SelectList(list, list == 1);
        }

        public void SelectList(string text)
        {
            // Matches names without regard to case, in this order: blank text or the all-posts
            // text, moderator messages, favorites, each account and its lists, then existing
            // search tokens.
            if (string.IsNullOrEmpty(text.Trim()) || text.EqualsIgnoreCase(Resources.AllTweetsText))
            {
                SelectList(0);
                return;
            }
            if (text.EqualsIgnoreCase(Resources.ModeratorMessages))
            {
                SelectList(1);
                return;
            }
            if (text.EqualsIgnoreCase(Resources.FavoritesText))
            {
                SelectList(2);
                return;
            }
            foreach (var account in tabController.AccountManager.Get(UserTab))
            {
                if (account.Name.EqualsIgnoreCase(text))
                {
                    SelectList(account);
                    return;
                }
                foreach (var userList in tabController.GetTabListsForAccount(UserTab, account))
                {
                    if (userList.Name.EqualsIgnoreCase(text))
                    {
                        SelectList(userList);
                        return;
                    }
                }
            }
            foreach (var token in tabController.SearchTokenManager.Get(UserTab))
            {
                if (token.Name.EqualsIgnoreCase(text))
                {
                    SelectList(token);
                    return;
                }
            }
            // Any other text becomes a new search token. It is registered with the application,
            // added to the tab's options, and a clone is inserted into the tab's token manager.
            // The tab is then saved, and the clone is added to the view, selected and refreshed.
            var searchToken = new SearchToken {Name = text};
            applicationController.SearchTokenManager.Add(searchToken);
            UserTab.InputOptions.SearchTokens.Add(searchToken);
            // The clone, not the registered token, is the object the tab's token manager and the
            // view receive.
            IFilterType filter = searchToken.Clone();
            tabController.SearchTokenManager.InsertToken(UserTab, filter as SearchToken);
            SaveTab();
            view.AddList(filter);
            SelectList(filter);
            Refresh();
        }

        public void Selected()
        {
            var list = view.SelectedList;
            if (list == null)
                return;
            // Selection triggers filtering here only for the favorites and moderator messages
            // lists; other lists are left as they are.
            if (list.Id == FavoriteMessages.FavoriteMessagesId || list.Id == ModeratorMessages.ModMessagesId)
            {
                ChangeFilter(list);
            }
        }

        public IFilterType SelectedList()
        {
            if (view.InvokeRequired)
            {
                IFilterType list = null;
                view.Invoke(new Action(() =>
                {
                    list = SelectedList();
                    return;
                }));
                return list;
            }
            return view.SelectedList;
        }

        public void SetAdvanceType(AdvanceType type)
        {
            // Does nothing when the type is unchanged; otherwise it updates the option and the
            // play mode label, then saves the tab.
            if (UserTab.PlaybackOptions.AdvanceType == type)
                return;
            UserTab.PlaybackOptions.AdvanceType = type;
            view.SetPlayModeLabel(type);
            SaveTab();
        }

        public void SetDisplayName(string displayName)
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(() =>
                {
                    SetDisplayName(displayName);
                    return;
                }));
                return;
            }
            view.SetText(displayName);
        }

        public void ShowPreviewImage(string mediaLocation, Point location)
        {
            mainWindowController.ShowPreviewImage(mediaLocation, location);
        }

        public void ShowPreviewVideo(string mediaLocation, Point location)
        {
            mainWindowController.ShowPreviewVideo(mediaLocation, location);
        }

        public void StartPlayback()
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(StartPlayback));
                return;
            }
            if (playbackController == null)
            {
                return;
            }
            var items = view.SelectedOutputItems;
            playbackController.StartPlay(items.Count > 0 ? items[0].Index : -1, true);
        }

        public void StopPlayback(bool newDevice = false)
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action<bool>(StopPlayback), newDevice);
                return;
            }
            // With a controller, it stops play and returns without touching the device status.
            // Only without a controller does it update the device status directly, passing
            // newDevice as onStop.
            if (playbackController != null)
            {
                playbackController.StopPlay(true, false);
                return;
            }
            UpdateDeviceStatus(newDevice);
        }

        public void StoreImage(string filename)
        {
            imageStore.StoreImage(filename);
        }

        public void TabSettingsFileChanged()
        {
            // Ignored while the application is saving. Otherwise it reloads UserTab from file and
            // registers the tab's search tokens and accounts with the application-wide managers.
            if (applicationController.Saving)
            {
                return;
            }
            applicationController.FileIo.ReadObject(UserTab);
            applicationController.SearchTokenManager.Add(UserTab.InputOptions.SearchTokens);
            applicationController.AccountManager.Add(UserTab.InputOptions.Accounts);
        }

        public void ToggleFavorites(UserPost userPost, bool update = true)
        {
            // Moderator posts cannot be favorites. Add returns false for a post that is already a
            // favorite, so that post is removed instead, and one call toggles the state.
            if (userPost.IsMod)
            {
                return;
            }
            if (!applicationController.FavoriteMessages.Add(userPost))
            {
                applicationController.FavoriteMessages.Remove(userPost);
            }
            // With update false, the favorites notification and the refresh of the favorites list
            // are skipped.
            if (update)
            {
                applicationController.MessageAddedToFavorites();
                if (view.IsFavoriteList)
                {
                    ChangeFilter(applicationController.FavoriteMessages);
                }
            }
        }

        public void UpdateDeviceStatus(bool onStop = false)
        {
            var device = tabController.DeviceManager.Get(UserTab);
            // A different device instance resets the playback controls before the status is
            // handled, so the previous controller is dropped. A status outside these five cases
            // leaves the view unchanged.
            if (!ReferenceEquals(currentDevice, device))
            {
                ResetPlaybackControls(onStop);
            }
            currentDevice = device;
            switch (currentDevice.Status)
            {
                case Automation.Automation.Connections.StatusType.Connected:
                    DeviceConnected();
                    break;
                case Automation.Automation.Connections.StatusType.Connecting:
                    DeviceConnecting();
                    break;
                case Automation.Automation.Connections.StatusType.Disconnecting:
                    DeviceDisconnecting();
                    break;
                case Automation.Automation.Connections.StatusType.NotConnected:
                    DeviceDisconnected(onStop);
                    break;
                case Automation.Automation.Connections.StatusType.ConnectionError:
                    DeviceConnectionError(onStop);
                    break;
            }
        }

        public void UpdateRefreshControls(bool refresh, int seconds, int postCount)
        {
            var tab = UserTab;
            if (tab == null)
            {
                return;
            }
            // Stores the refresh settings on the tab, applies the timer for the tab and saves it;
            // seconds and postCount are stored as given, with no range check here.
            tab.GeneralOptions.AutoRefresh = refresh;
            tab.GeneralOptions.RefreshTime = seconds;
            tab.GeneralOptions.NumberPosts = postCount;
            tabController.RefresherManager.ApplyTimerSettings(tab, refresh, seconds);
            SaveTab();
        }

        public void UpdateStatus()
        {
            mainWindowController.TryUpdateStatus(view);
        }

        public void WriteAllPosts()
        {
            // Skipped while LockMove is set, and Write itself sets it, so a write requested while
            // another write is running is dropped rather than queued.
            if (view.LockMove)
            {
                return;
            }
            var writerThread = ThreadFactory.Create(Write, "Writer Thread");
            writerThread.Start();
        }

        public void WriteInputPosts()
        {
            var tab = UserTab;
            // Writes the tab's lists, accounts and search tokens synchronously on the calling
            // thread, unlike WriteAllPosts.
            var preservable = new InputPostsPreservable
            {
                UserLists = tabController.ListManager.Get(tab),
                Accounts = tabController.AccountManager.Get(tab),
                SearchTokens = tabController.SearchTokenManager.Get(tab),
                UserTab = tab
            };
            applicationController.FileIo.WriteObject(preservable);
        }

        public void WritePlaybackPosts()
        {
            // Writes cued and on-air posts on a new thread; the work itself is in
            // WritePlaybackPostsInner.
            var thread = ThreadFactory.Create(WritePlaybackPostsInner, "Write Playback Thread");
            thread.Start();
        }

        private void AddPostsToPage(IEnumerable<UserPost> input, IEnumerable<UserPost> output)
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new Action(() =>
                {
                    AddPostsToPage(input, output);
                    return;
                }));
                return;
            }
            // A null list leaves that side of the view as it is, which Write uses to rebuild only
            // the output. Changes are wrapped in BeginUpdate and EndUpdate.
            view.BeginUpdate();
            if (input != null)
            {
                view.ClearInput();
                foreach (var post in input)
                {
                    // With PostImagesOnly set, a post without a post image is hidden unless it is
                    // a moderator post or a favorite.
                    if (!UserTab.GeneralOptions.PostImagesOnly || post.HasPostImage ||
                        post.IsMod || applicationController.FavoriteMessages.Contains(post))
                    {
                        var item = CreateListViewItem(post);
                        view.AddItemToInput(item);
                    }
                }
            }
            if (output != null)
            {
                view.ClearOutput();
                foreach (var newItem in output.Select(CreateListViewItem))
                {
                    view.AddItemToOutput(newItem);
                }
            }
            view.EndUpdate();
        }

        private UserPost CloneModPost(ModeratorPost post, UserTab tab)
        {
            // Clones the message and has ModeratorMessages issue a new id, passing a copy of the
            // tab's current output.
            post = post.Clone();
            post.Id =
                applicationController.ModeratorMessages.IssueNewMessageId(
                    tabController.PostsManager.GetCopyOfOutput(tab));
            return post;
        }

        private bool ContainedInLastToAir(int nextCueIndex)
        {
            // Maps each on-air post to its output item and compares that item's index; on-air
            // posts with no output item are skipped.
            return LastToAir.Select(view.GetOutputItemForPost).Any(i => i != null && i.Index == nextCueIndex);
        }

        private ListViewItem CreateListViewItem(UserPost post)
        {
            // Moderator avatars are put into the image store when their item is created.
            if (post.IsMod)
            {
                StoreImage(post.AvatarLocation);
            }
            // Two columns, the text and the formatted time. The Tag holds the post, which other
            // methods cast back to UserPost.
            return new ListViewItem(new[]
            {
                post.Text,
                FormatPostTime(post)
            })
            {Tag = post};
        }

        private void DeviceConnected()
        {
            view.SetConnectionStatus(Automation.Automation.Connections.StatusType.Connected);
            view.ToggleLoadButton(true);
            // Marks playback as enabled in the tab options once the device is connected.
            UserTab.PlaybackOptions.PlaybackEnabled = true;
        }

        private void DeviceConnecting()
        {
            view.SetConnectionStatus(Automation.Automation.Connections.StatusType.Connecting);
        }

        private void DeviceConnectionError(bool onStop)
        {
            view.SetConnectionStatus(Automation.Automation.Connections.StatusType.ConnectionError);
            ResetPlaybackControls(onStop);
        }

        private void DeviceDisconnected(bool onStop)
        {
            view.SetConnectionStatus(Automation.Automation.Connections.StatusType.NotConnected);
            ResetPlaybackControls(onStop);
        }

        private void DeviceDisconnecting()
        {
            if (playbackController == null)
            {
                return;
            }
            // Tells StopPlay whether it is being called off the UI thread.
            playbackController.StopPlay(true, view.InvokeRequired);
        }

        private void GeneralOptionsControlRefreshControlsChanged(object sender, EventArgs e)
        {
            var options = (GeneralOptions) sender;
            view.SetRefreshControls(options);
        }

        private string GetModeratorImageLocation(string imageOrigin, bool returnEmpty = false)
        {
            // An empty origin gives NoImage for avatars, or an empty string when returnEmpty is
            // set for post images. Otherwise the file is saved through ImageIo and the location it
            // returns is used.
            if (string.IsNullOrEmpty(imageOrigin))
            {
                return returnEmpty ? string.Empty : ImageIo.NoImage;
            }
            return applicationController.ImageIo.SaveImageFromFile(imageOrigin);
        }

        private void RemoveFromInput(UserTab tab, UserPost post, ListViewItem item)
        {
            // Removes the post from the tab's input store, then removes its item from the view.
            tabController.PostsManager.RemovePostFromInput(tab, post);
            view.RemoveItemFromInput(item);
        }

        private void RemoveFromOutput(UserTab tab, UserPost post, ListViewItem item)
        {
            // Removes the post from the tab's output store, then removes its item from the view.
            tabController.PostsManager.RemovePostFromOutput(tab, post);
            view.RemoveItemFromOutput(item);
        }

        private void RemoveInputPosts(IList<UserPost> posts)
        {
            // Moderator posts leave the shared moderator list and lead to a single application
            // save at the end; other posts leave the tab's input store and their owner.
            var reSaveApplication = false;
            foreach (var post in posts)
            {
                if (post.IsMod)
                {
                    applicationController.ModeratorMessages.Posts.Remove(post);
                    reSaveApplication = true;
                }
                else
                {
                    tabController.PostsManager.RemovePostFromInput(UserTab, post);
                    tabController.RemovePostFromOwner(UserTab, post);
                }
                view.RemoveItemFromInput(post);
            }
            if (reSaveApplication)
            {
                applicationController.SaveApplicationInformationData();
            }
            if (posts.Count > 0)
            {
                view.UpdateStatus(string.Format(Resources.RemovedPostsFromInput, posts.Count), ProgressBarAction.AsIs);
            }
            // Every call ends with a background write, even for an empty list.
            WriteAllPosts();
        }

        private void RemoveOutputPosts(IList<UserPost> posts)
        {
            // For each post: removal from the store and its owner, removal from the view (which
            // returns the index), deletion of the output image and video, and a stored delete
            // command with that index.
            foreach (var post in posts)
            {
                tabController.PostsManager.RemovePostFromOutput(UserTab, post);
                tabController.RemovePostFromOwner(UserTab, post);
                var index = view.RemoveItemFromOutput(post);
                imageController.DeleteSingleOutputImage(UserTab, post);
                applicationController.VideoIo.DeleteOutputVideoAsync(UserTab, post);
                commandExecutorManager.StoreNewDeleteCommand(post, index);
            }
            if (posts.Count > 0)
            {
                view.UpdateStatus(string.Format(Resources.RemovedPostsFromOutput, posts.Count), ProgressBarAction.AsIs);
            }
            WriteAndAttemptRefresh();
        }

        private void ReorderOutputPost(int index, UserPost post, string originalId)
        {
            // Works on a copy of the output and replaces the stored output in one step at the end.
            // The old position is found by reference, or by id when originalId is given.
            var output = tabController.PostsManager.GetCopyOfOutput(UserTab);
            var oldIndex = string.IsNullOrEmpty(originalId)
                               ? output.IndexOf(post)
                               : output.FindIndex(t => t.Id.Equals(originalId));
            if (oldIndex != -1)
            {
                output.RemoveAt(oldIndex);
            }

            // Removing an earlier entry shifts the target down by one. Moving index 1 to 4 in six
            // posts removes index 1 and inserts at 3, so the post ends just before the post that
            // was at index 4.
            if (oldIndex < index && oldIndex != -1)
            {
                index = index - 1;
            }

            // The target is clamped to 0 through Count; an out-of-range startIndex lands at the
            // start or end.
            if (index < 0)
            {
                index = 0;
            }
            if (index > output.Count)
            {
                index = output.Count;
            }

            // The insert command records the old index, which is -1 for a post that was not in
            // output, together with the new index and the original id.
            commandExecutorManager.StoreNewInsertCommand(post, oldIndex, index, originalId);
            output.Insert(index, post);
            tabController.PostsManager.ReplaceOutputPosts(UserTab, output);
        }

        private void ResetPlaybackControls(bool onStop = false)
        {
            // Disables stop, play and load, shows the load control and drops the controller.
            view.ToggleStopButton(false);
            view.TogglePlayButton(false);
            view.ToggleLoadButton(false);
            view.ToggleLoadVisibility(true);
            playbackController = null;
            // The playback buttons appear only when the global option is on and the tab is not
            // using a ChannelBoxDevice with the Crawl scene type.
            var sceneOutput = tabController.DeviceManager.Get(UserTab) is Automation.ChannelBox.Devices.ChannelBoxDevice
                              && UserTab.OutputOptions.SceneType == SceneType.Crawl;
            view.TogglePlaybackButtons(mainWindowController.GlobalOptions.Playback.ShowPlaybackControls &&
                                       !sceneOutput);
            // Clears both playback collections and refreshes the view; CurrentlyCued receives
            // onStop and LastToAir receives true.
            LastToAir.Clear(true);
            CurrentlyCued.Clear(onStop);
            RefreshPlayback();
        }

        private void UpdateFilteredPosts(IFilterType newList)
        {
            // Replaces the tab's input store with the posts fetched for the list, then reads a
            // copy back for display.
            var posts = applicationController.PostFetcher.GetPostsForList(newList, view);
            tabController.PostsManager.ClearInputPosts(UserTab);
            tabController.PostsManager.InsertToInput(UserTab, posts);

            var input = tabController.PostsManager.GetCopyOfInput(UserTab);
            // Every list except moderator messages is sorted newest first; moderator messages keep
            // their stored order, which rearranging sets.
            if (newList.Id != ModeratorMessages.ModMessagesId)
            {
                input.Sort((a, b) => b.CreatedAt.CompareTo(a.CreatedAt));
            }
            AddPostsToPage(input, tabController.PostsManager.GetCopyOfOutput(UserTab));
        }

        public void Write()
        {
            // Runs on the writer thread. LockMove holds off moves and further writes, and
            // PostsWatchEvents is off until the output posts and blacklist have been written and
            // the output list rebuilt.
            view.LockMove = true;
            view.PostsWatchEvents = false;
            var preservable = new OutputPostsPreservable
            {
                OutputPosts = tabController.PostsManager.GetCopyOfOutput(UserTab),
                UserTab = UserTab
            };
            applicationController.FileIo.WriteObject(preservable);
            WriteBlacklist();
            view.SaveOutputList();
            // The output list state is saved around the rebuild so it can be restored afterwards;
            // input is passed as null and left untouched.
            AddPostsToPage(null, tabController.PostsManager.GetCopyOfOutput(UserTab));
            view.RestoreOutputList();
            view.LockMove = false;
            view.PostsWatchEvents = true;
        }

        /// <summary>
        /// Writes a copy of the tab's blacklisted posts.
        /// </summary>
        private void WriteBlacklist()
        {
            var preservable = new BlacklistPreservable
            {
                Posts = tabController.BlacklistManager.GetCopyOfPosts(UserTab),
                UserTab = UserTab
            };
            applicationController.FileIo.WriteObject(preservable);
        }

        private void WriteAndAttemptRefresh()
        {
            // After starting the write, a partial refresh follows when DirectToAirAutoRefresh is
            // on and output has dropped below the minimum. With a minimum of 5, four posts refresh
            // and five do not.
            WriteAllPosts();

            if (!UserTab.GeneralOptions.DirectToAirAutoRefresh)
                return;

            var output = tabController.PostsManager.GetCopyOfOutput(UserTab);
            if (output.Count >= UserTab.GeneralOptions.DirectToAirAutoRefreshMinimumPostCount)
                return;

            LogManager.Log("UserTabPageController", string.Format("An automatic refresh has occured because the output post count ({0}) has dropped below the limit ({1}).", output.Count, UserTab.GeneralOptions.DirectToAirAutoRefreshMinimumPostCount));

            Refresh();
        }

        private void WritePlaybackPostsInner()
        {
            // Locking on LastToAir keeps two playback writes from overlapping. PlaybackWatchEvents
            // is off only for the duration of the write.
            lock (LastToAir)
            {
                view.PlaybackWatchEvents = false;
                var playback = new PlaybackPostsPreservable
                {
                    UserTab = UserTab, 
                    Cued = CurrentlyCued.ToList(), 
                    OnAir = LastToAir.ToList()
                };
                applicationController.FileIo.WriteObject(playback);
                view.PlaybackWatchEvents = true;
            }
        }
    }
}
