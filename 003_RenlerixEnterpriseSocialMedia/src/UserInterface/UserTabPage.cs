/*
 * Shows one tab's two post lists, an input list and an output list, as owner-drawn rows, and
 * passes user actions to a UserTabPageController that the constructor creates. Those actions
 * include moving, deleting, favouriting, drag and drop, playback buttons and shortcut keys. The
 * controller calls back into the public methods to add, insert, remove and select rows, enable
 * buttons and set the status. Many of these methods marshal to the UI thread with Invoke. Three
 * file system watchers report changes to the tab's control, tab-details and playback-posts files,
 * and their handlers tell the controller only when a file's last-write time has changed. Each
 * list's selection and top row are saved into a ListStateInformation and restored after a rebuild,
 * and WatcherPath must be set before WatchEvents can turn the watchers on.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.Automation.Automation;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using Renlerix.Enterprise.SocialMedia.UserInterface.Playback;
using Renlerix.Enterprise.SocialMedia.UserInterface.RateLimitStatistics;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions;
using Renlerix.Enterprise.SocialMedia.Workers;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using MivaTro.Enterprise.Logging;
using Timer = System.Windows.Forms.Timer;
using ListViewItem = System.Windows.Forms.ListViewItem;
using ListView = System.Windows.Forms.ListView;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
using TextBox = System.Windows.Forms.TextBox;
using LicenseManager = Renlerix.Enterprise.SocialMedia.Licensing.LicenseManager;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using TextRenderer = System.Windows.Forms.TextRenderer;
using ToolTip = System.Windows.Forms.ToolTip;
using TabPage = System.Windows.Forms.TabPage;

#endregion

namespace Renlerix.Enterprise.SocialMedia.UserInterface {
    public class UserTabPage : System.Windows.Forms.UserControl {
        /// <summary>
        /// Measured with each list's font in DetermineListsSize to get the height of a row's bold
        /// header line.
        /// </summary>
        private const string HeaderExample = "Username";
        /// <summary>
        /// Used by GetHeaderText when the owner display type is neither Username nor RealName, so
        /// user "abc" with real name "Ann" gives "abc (Ann)".
        /// </summary>
        private const string HeaderTextFormat = "{0} ({1})";
        /// <summary>
        /// Upper clamp for a row's height in pixels; DetermineListsSize applies it through the
        /// image list size.
        /// </summary>
        private const int MaximumListItemHeight = 256;
        /// <summary>
        /// Lower clamp for a row's height. OnListViewMouseMove also uses it as the left edge (38
        /// px) of the post-image hover zone.
        /// </summary>
        private const int MinimumListItemHeight = 38;
        /// <summary>
        /// Repeated once per text line by GetPostExample, which trims the final newline, so two
        /// lines give "Message\nMessage".
        /// </summary>
        private const string PostExample = "Message\n";

        /// <summary>
        /// Created in the constructor with this page and the three window-level controllers; nearly
        /// every action handler ends in a call on it.
        /// </summary>
        private readonly UserTabPageController controller;
        /// <summary>
        /// Fills the drop-position marker lines that OnOwnerDrawSubItem draws during a drag.
        /// </summary>
        private readonly Brush hoverBrush;
        /// <summary>
        /// Selected posts and top row index of the input list, written by SaveListState and read by
        /// RestoreListState.
        /// </summary>
        private readonly ListStateInformation inputListData;
        /// <summary>
        /// The application font at construction time; column headers keep using it even after
        /// DetermineListsSize changes the lists' fonts.
        /// </summary>
        private readonly Font originalFont;
        /// <summary>
        /// Selected posts and top row index of the output list, kept the same way as inputListData.
        /// </summary>
        private readonly ListStateInformation outputListData;
        private readonly TabStatusInformation tabStatus;
        /// <summary>
        /// Row just below the drop point while dragging, or null. It is set in OnItemDragOver,
        /// cleared on leave and drop, and its top edge gets a marker line.
        /// </summary>
        private ListViewItem bottomItem;
        /// <summary>
        /// Post whose preview popup was last opened, so that mouse moves over the same post do not
        /// reopen the popup.
        /// </summary>
        private UserPost cachedPost;
        /// <summary>
        /// Post under the mouse pointer. The draw handler shows an empty star for it even when it
        /// is not a favourite.
        /// </summary>
        private UserPost hoverPost;
        /// <summary>
        /// True while the pointer is over a row's star area; a left click then toggles the
        /// favourite and the star is drawn filled.
        /// </summary>
        private bool hoveringStar;
        /// <summary>
        /// Height of the header line in the input list, measured in DetermineListsSize; row text
        /// starts one pixel below it.
        /// </summary>
        private int inputHeaderHeight;
        /// <summary>
        /// Number of text lines the input rows show; above 1 the post text is drawn with word
        /// wrapping.
        /// </summary>
        private int inputLineCount;
        /// <summary>
        /// List that gets focus back when the mouse leaves a list. Clicks, drops, moves and Select
        /// All update it.
        /// </summary>
        private ListView lastFocused;
        /// <summary>
        /// Layout currently applied. SetView returns early when asked for the same layout, and the
        /// load and reload buttons only show in ModeratorAndPlayback.
        /// </summary>
        private TabLayout lastView;
        /// <summary>
        /// Set by a mouse-down in a list. The next mouse-leave then skips moving focus back to
        /// lastFocused, and clears this flag again.
        /// </summary>
        private bool mouseClicked;
        /// <summary>
        /// Header line height for the output list, measured the same way as inputHeaderHeight.
        /// </summary>
        private int outputHeaderHeight;
        /// <summary>
        /// Text lines per output row; above 1 the text wraps.
        /// </summary>
        private int outputLineCount;
        /// <summary>
        /// Last-write time of the playback-posts file when it was last reported. A Changed event
        /// with the same time is dropped.
        /// </summary>
        private DateTime playbackPostsModified;
        /// <summary>
        /// Last-write time of the posts control file when it was last reported to the controller.
        /// </summary>
        private DateTime postsLastModified;
        /// <summary>
        /// Worked out in TogglePlaybackButtons: a LyricDevice, preview before take, and the Page
        /// scene type. The output context menu uses it to show its cue item.
        /// </summary>
        private bool showCue;
        /// <summary>
        /// Last-write time of the tab-details file when it was last reported.
        /// </summary>
        private DateTime tabLastModified;
        /// <summary>
        /// Row just above the drop point while dragging, or null; its bottom edge gets a marker
        /// line.
        /// </summary>
        private ListViewItem topItem;
        private IContainer components;

        /// <summary>
        /// Wires the controls, picks fonts and per-platform strip colours, and sets up the watchers
        /// and state holders before creating the controller. The row sizes are measured last,
        /// because DetermineListsSize reads fonts and line counts from the controller.
        /// </summary>
        public UserTabPage(MainWindowController mainWindowController, ApplicationController applicationController, TabController tabController) {
            InitializeComponent();
            filterComboBox.ComboBox.SelectedIndexChanged += OnListFilterSelectionChanged;
            filterComboBox.TextBox.KeyUp += OnComboBox1KeyUp;
            filterComboBox.TextBox.Validated += OnComboBox1Validated;
            filterComboBox.GetImageForObject += OnComboBox1GetImageForObject;
            filterComboBox.GetTextForObject += OnComboBox1GetTextForObject;
            playbackToolStrip.Reload += OnReloadClick;
            playbackToolStrip.Load += OnLoadButtonClick;
            playbackToolStrip.Play += OnPlayButtonClick;
            playbackToolStrip.Stop += OnStopButtonClick;
            playbackToolStrip.Cue += OnCueButtonClick;
            playbackToolStrip.ClearCanvas += OnClearCanvasClick;
            playbackToolStrip.PauseRelease += OnPauseReleaseClick;
            // The control's font and originalFont are set together, so column headers use the same
            // application font as the rest of the page.
            Font = originalFont = ApplicationFont.Font;
            Tab.Font = ApplicationFont.Font;
            incomingPostsLabel.Font = ApplicationFont.BoldFont;
            outputLabel.Font = ApplicationFont.BoldFont;
            // Mono's system tool strip renderer clears a transparent strip to black, where the
            // enabled buttons' black text can't be read: there the strips take their panels' colour.
            // Mono also leaves a button that comes back from the overflow at its place in the
            // overflow menu, over the strip's first item, until the strip is laid out again.
            if (Type.GetType("Mono.Runtime") != null) {
                inputToolStrip.BackColor = inputListPanel.BackColor;
                outputToolStrip.BackColor = splitContainer1.Panel2.BackColor;
                inputToolStrip.LayoutCompleted += OnToolStripLayoutCompleted;
                outputToolStrip.LayoutCompleted += OnToolStripLayoutCompleted;
            }
            editPostToolStripMenuItem.Font = ApplicationFont.BoldFont;
            // Starts in ModeratorAndPlayback, so the first SetView call with that layout changes
            // nothing visible.
            lastView = TabLayout.ModeratorAndPlayback;
            lastFocused = inputView;
            mouseClicked = false;
            // Placeholder header heights until DetermineListsSize measures them a few lines below.
            inputHeaderHeight = outputHeaderHeight = 14;
            // With no synchronizing object, the posts and playback-posts watchers raise Changed on
            // a thread-pool thread, so what the controller does from those callbacks runs off the
            // UI thread.
            postWatcher.SynchronizingObject = null;
            playbackPostsWatcher.SynchronizingObject = null;
            // Tab-details changes are marshalled to this control's thread, so
            // TabSettingsFileChanged runs on the UI thread.
            tabSettingsWatcher.SynchronizingObject = this;
            inputListData = new ListStateInformation();
            outputListData = new ListStateInformation();
            tabStatus = new TabStatusInformation();
            // The controller gets this page at construction, so it can call back into any public
            // member from here on.
            controller = new UserTabPageController(this, mainWindowController, applicationController, tabController);
            hoverBrush = new SolidBrush(Color.DarkBlue);
            // Lets code that holds only the TabPage get back to this control.
            tabPage.Tag = this;
            // Forces the window handle now. InvokeRequired can only report a cross-thread call,
            // and Invoke can only marshal it, once a handle exists, even before the page is shown.
            CreateHandle();
            // Needs the controller from above, since it asks it for fonts and line counts.
            DetermineListsSize();
        }

        public UserTabPageController Controller {
            get { return controller; }
        }

        /// <summary>
        /// Compares the combo box's selected filter with the favourites list id.
        /// </summary>
        public bool IsFavoriteList {
            get { return SelectedList.Id == FavoriteMessages.FavoriteMessagesId; }
        }

        public bool IsModMessagesList {
            get { return SelectedList.Id == ModeratorMessages.ModMessagesId; }
        }

        public bool LockMove { get; set; }

        /// <summary>
        /// Counts the rows now in the output view; UpdateStatus copies it into the tab status.
        /// </summary>
        public int OutputCount {
            get { return outputView.Items.Count; }
        }

        /// <summary>
        /// Write-only: turns raising on or off for the playback-posts watcher through
        /// SetWatchEvent.
        /// </summary>
        public bool PlaybackWatchEvents {
            set { SetWatchEvent(playbackPostsWatcher, value); }
        }

        public bool PostsWatchEvents {
            set { SetWatchEvent(postWatcher, value); }
        }

        /// <summary>
        /// The combo box's selected filter, or null when nothing is selected.
        /// </summary>
        public IFilterType SelectedList {
            get { return (IFilterType)filterComboBox.SelectedItem; }
        }

        /// <summary>
        /// Copied into a new list, so a caller can remove rows from the view while walking the
        /// result.
        /// </summary>
        public IList<ListViewItem> SelectedOutputItems {
            get { return outputView.SelectedItems.Cast<ListViewItem>().ToList(); }
        }

        /// <summary>
        /// Snapshot of every input row, in display order.
        /// </summary>
        public IList<ListViewItem> InputPosts {
            get { return inputView.Items.Cast<ListViewItem>().ToList(); }
        }

        public TabPage Tab {
            get { return tabPage; }
        }

        public TabStatusInformation TabStatus {
            get { return tabStatus; }
        }

        /// <summary>
        /// A flag with no logic here; it is only stored for other code to read.
        /// </summary>
        public bool Updating { get; set; }

        /// <summary>
        /// Applies one value to all three watchers. Turning them on does nothing for a watcher
        /// whose Path is still empty.
        /// </summary>
        public bool WatchEvents {
            set {
                PostsWatchEvents = value;
                PlaybackWatchEvents = value;
                TabWatchEvents = value;
            }
        }

        /// <summary>
        /// Each filter is the given prefix, a space, then the file name and the XML extension,
        /// which replaces the designer's wildcard filters. For example, prefix "A" gives "A "
        /// followed by the control file name.
        /// </summary>
        public string WatcherFilter {
            set {
                postWatcher.Filter = string.Format("{0} {1}{2}", value, FileIo.ControlFilename, FileIo.XmlExtension);
                tabSettingsWatcher.Filter = string.Format("{0} {1}{2}", value, FileIo.TabDetailsFilename, FileIo.XmlExtension);
                playbackPostsWatcher.Filter = string.Format("{0} {1}{2}", value, FileIo.PlaybackPostsFilename, FileIo.XmlExtension);
            }
        }

        /// <summary>
        /// The three paths are set in order. If one throws, for example FileSystemWatcher rejecting
        /// a folder that does not exist, the watchers set before it keep the new path and the error
        /// is only logged.
        /// </summary>
        public string WatcherPath {
            set {
                try {
                    postWatcher.Path = value;
                    tabSettingsWatcher.Path = value;
                    playbackPostsWatcher.Path = value;
                } catch (Exception ex) {
                    LogManager.Log("UserTabPage", string.Format("Failed to set watcher path to {0}", value), ex, LogLevel.Error);
                }
            }
        }

        private bool TabWatchEvents {
            set { SetWatchEvent(tabSettingsWatcher, value); }
        }

        public void AddItemToInput(ListViewItem item) {
            inputView.Items.Add(item);
        }

        public void AddItemToOutput(ListViewItem item) {
            outputView.Items.Add(item);
        }

        /// <summary>
        /// Lists whose ToString is null or empty are not added to the combo box.
        /// </summary>
        public void AddList(IFilterType list) {
            if (string.IsNullOrEmpty(list.ToString())) {
                return;
            }
            filterComboBox.Items.Add(list);
        }

        /// <summary>
        /// Stops both views from repainting while many rows change; each call must be paired with
        /// EndUpdate.
        /// </summary>
        public void BeginUpdate() {
            inputView.BeginUpdate();
            outputView.BeginUpdate();
        }

        /// <summary>
        /// From another thread, the button state is read on the UI thread through a blocking
        /// Invoke, so the caller waits for the UI thread.
        /// </summary>
        public bool CanPlay() {
            if (InvokeRequired) {
                bool enabled = false;
                Invoke(new Action(() => { enabled = playButton.Enabled; }));
                return enabled;
            }
            return playButton.Enabled;
        }

        /// <summary>
        /// Same UI-thread read as CanPlay, for the reload button.
        /// </summary>
        public bool CanReload() {
            if (InvokeRequired) {
                bool enabled = false;
                Invoke(new Action(() => { enabled = reloadButton.Enabled; }));
                return enabled;
            }
            return reloadButton.Enabled;
        }

        /// <summary>
        /// Same UI-thread read as CanPlay, for the stop button.
        /// </summary>
        public bool CanStop() {
            if (InvokeRequired) {
                bool enabled = false;
                Invoke(new Action(() => { enabled = stopButton.Enabled; }));
                return enabled;
            }
            return stopButton.Enabled;
        }

        public bool CanCue() {
            return cueButton.Enabled;
        }

        public void ClearInput() {
            inputView.Items.Clear();
        }

        public void ClearInputSelection() {
            inputView.SelectedItems.Clear();
        }

        public void ClearListBox() {
            filterComboBox.Items.Clear();
        }

        public void ClearOutput() {
            outputView.Items.Clear();
        }

        public void ClearOutputSelection() {
            outputView.SelectedItems.Clear();
        }

        /// <summary>
        /// Rows are matched by their Tag with List.Contains, so posts are compared with Equals.
        /// Nothing happens when the output list has no selection.
        /// </summary>
        public void DeselectPosts(List<UserPost> posts) {
            if (!OutputSelection()) {
                return;
            }
            foreach (ListViewItem item in outputView.Items.Cast<ListViewItem>().Where(i => posts.Contains((UserPost)i.Tag))) {
                item.Selected = false;
            }
        }

        public void EndUpdate() {
            inputView.EndUpdate();
            outputView.EndUpdate();
        }

        /// <summary>
        /// The list scrolls to the last row first and then back to the first post in LastToAir, so
        /// that post comes to rest near the top of the view. Nothing happens with no aired post or
        /// when the post is not in the output list.
        /// </summary>
        public void EnsureAirItemVisibility() {
            if (InvokeRequired) {
                Invoke(new Action(EnsureAirItemVisibility));
                return;
            }
            if (controller.LastToAir.Count == 0) {
                return;
            }
            ListViewItem item = GetOutputItemForPost(controller.LastToAir.FirstOrDefault());
            if (item == null) {
                return;
            }
            outputView.Items[outputView.Items.Count - 1].EnsureVisible();
            item.EnsureVisible();
        }

        /// <summary>
        /// Linear search of the input rows comparing each Tag with Equals; returns null for a null
        /// post or no match.
        /// </summary>
        public ListViewItem GetInputItemForPost(UserPost post) {
            if (post != null) {
                return inputView.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag.Equals(post));
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetInputItemForPost, over the output rows.
        /// </summary>
        public ListViewItem GetOutputItemForPost(UserPost post) {
            if (post != null) {
                return outputView.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag.Equals(post));
            }
            return null;
        }

        public bool InputFocused() {
            return inputView.Focused;
        }

        public bool InputSelection() {
            return inputView.SelectedItems.Count > 0;
        }

        /// <summary>
        /// A ListViewItem cannot sit in a list twice, so a copy is inserted and then the original
        /// is removed. The index is taken relative to the list while the original is still in it.
        /// </summary>
        public void InsertItemToInput(int index, ListViewItem item) {
            var clone = CopyOf(item);
            clone.Selected = true;
            inputView.Items.Insert(index, clone);
            inputView.Items.Remove(item);
            // Scrolls so the new selected copy is in view.
            clone.EnsureVisible();
        }

        /// <summary>
        /// Same copy-then-remove order as the input list, but the copy's Tag is replaced with the
        /// given post.
        /// </summary>
        public void InsertItemToOutput(int index, ListViewItem item, UserPost post) {
            var clone = CopyOf(item);
            clone.Tag = post;
            clone.Selected = true;
            outputView.Items.Insert(index, clone);
            outputView.Items.Remove(item);
            // Scrolls so the new selected copy is in view.
            clone.EnsureVisible();
        }

        /// <summary>
        /// A copy of the item, made from its texts and post: Mono's Clone leaves the copy's
        /// sub-items with the original, so the copy was drawn where the original is.
        /// </summary>
        private static ListViewItem CopyOf(ListViewItem item) {
            return new ListViewItem(item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()) { Tag = item.Tag };
        }

        /// <summary>
        /// True while the load button, rather than the reload button, is showing;
        /// ToggleLoadVisibility switches between the two. Marshalled like CanPlay.
        /// </summary>
        public bool NeedsFreshLoad() {
            if (InvokeRequired) {
                bool visible = false;
                Invoke(new Action(() => { visible = loadButton.Visible; }));
                return visible;
            }
            return loadButton.Visible;
        }

        /// <summary>
        /// The index one past the last output row, so moves that use it append.
        /// </summary>
        public int NextOutputIndex() {
            return outputView.Items.Count;
        }

        /// <summary>
        /// Sends the selected input rows to the controller with the second flag true; the output
        /// handler passes false there.
        /// </summary>
        public void OnDeleteInputToolStripMenuItemClick(object sender, EventArgs e) {
            if (!InputSelection()) {
                return;
            }
            controller.RemovePosts(inputView.SelectedItems.Cast<ListViewItem>(), true, true);
        }

        public void OnDeleteOutputToolStripMenuItemClick(object sender, EventArgs e) {
            if (!OutputSelection()) {
                return;
            }
            controller.RemovePosts(outputView.SelectedItems.Cast<ListViewItem>(), false, true);
        }

        /// <summary>
        /// Any open preview popup is closed first so it does not stay over the edit dialog.
        /// </summary>
        public void OnEditPostClick(object sender, EventArgs e) {
            if (controller.PopupShowing) {
                controller.HidePreview(false);
            }
            controller.EditPost(inputView.SelectedItems);
        }

        public void OnEditSettingsClick(object sender, EventArgs e) {
            if (controller.PopupShowing) {
                controller.HidePreview(false);
            }
            controller.EditSettings();
        }

        /// <summary>
        /// The input selection is cleared so only the moved rows end up selected. The selected
        /// output rows are passed last-first, so rows at indices 2 and 5 arrive as 5 then 2, to the
        /// end of the input list. Focus then follows the rows.
        /// </summary>
        public void OnMoveToInputClick(object sender, EventArgs e) {
            if (!OutputSelection()) {
                return;
            }
            inputView.SelectedItems.Clear();
            List<ListViewItem> items = outputView.SelectedItems.Cast<ListViewItem>().ToList();
            items.Reverse();
            controller.MoveToInput(items, inputView.Items.Count, false);
            lastFocused = inputView;
            lastFocused.Focus();
        }

        /// <summary>
        /// The mirror of OnMoveToInputClick: selected input rows, last-first, go to the end of the
        /// output list, and focus moves to the output view.
        /// </summary>
        public void OnMoveToOutputClick(object sender, EventArgs e) {
            if (!InputSelection()) {
                return;
            }
            outputView.SelectedItems.Clear();
            List<ListViewItem> items = inputView.SelectedItems.Cast<ListViewItem>().ToList();
            items.Reverse();
            controller.MoveToOutput(items, NextOutputIndex(), false);
            lastFocused = outputView;
            lastFocused.Focus();
        }

        public void OnRefreshClick(object sender, EventArgs e) {
            controller.Refresh();
        }

        /// <summary>
        /// Works on the input list if it has focus, otherwise on the output list. On an empty list
        /// the range is 0 to -1 and nothing is selected. Both lists' states are then saved once.
        /// </summary>
        public void OnSelectAllToolStripMenuItemClick(object sender, EventArgs e) {
            lastFocused = InputFocused() ? inputView : outputView;
            SelectRange(lastFocused, 0, lastFocused.Items.Count - 1);
            SaveListsState();
        }

        public bool OutputFocused() {
            return outputView.Focused;
        }

        public bool OutputSelection() {
            return outputView.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Repaints just that row; a row not in the input list is ignored.
        /// </summary>
        public void RedrawInputItem(ListViewItem item) {
            int index = inputView.Items.IndexOf(item);
            if (index < 0) {
                return;
            }
            inputView.RedrawItems(index, index, false);
        }

        /// <summary>
        /// Row sizes are measured again before either kind of refresh, so font or line-count
        /// changes take effect. A complete refresh returns without the plain Refresh.
        /// </summary>
        public void RefreshViews(bool complete) {
            if (InvokeRequired) {
                Invoke(new Action(() => RefreshViews(complete)));
                return;
            }
            DetermineListsSize();
            if (complete) {
                CustomExtensions.CompleteRefresh(inputView);
                CustomExtensions.CompleteRefresh(outputView);
                return;
            }
            RefreshViews();
        }

        /// <summary>
        /// Repaints both views at once, marshalled to the UI thread when needed.
        /// </summary>
        public void RefreshViews() {
            if (InvokeRequired) {
                Invoke(new Action(RefreshViews));
                return;
            }
            inputView.Refresh();
            outputView.Refresh();
        }

        public void RemoveItemFromInput(ListViewItem item) {
            inputView.Items.Remove(item);
        }

        /// <summary>
        /// Does nothing when no input row carries the post.
        /// </summary>
        public void RemoveItemFromInput(UserPost post) {
            ListViewItem item = GetInputItemForPost(post);
            if (item == null) {
                return;
            }
            RemoveItemFromInput(item);
        }

        public void RemoveItemFromOutput(ListViewItem item) {
            outputView.Items.Remove(item);
        }

        /// <summary>
        /// Returns the index the row had before removal, or -1 when no output row carries the post.
        /// </summary>
        public int RemoveItemFromOutput(UserPost post) {
            ListViewItem item = GetOutputItemForPost(post);
            if (item == null) {
                return -1;
            }
            int index = item.Index;
            RemoveItemFromOutput(item);
            return index;
        }

        /// <summary>
        /// Restores the input list and then the output list from the state saved for each.
        /// </summary>
        public void RestoreListsState() {
            RestoreListState(inputView, inputListData);
            RestoreOutputList();
        }

        public void RestoreOutputList() {
            RestoreListState(outputView, outputListData);
        }

        /// <summary>
        /// Saves selection and top row of both lists; OnListViewKeyUp calls it after a Shift
        /// selection.
        /// </summary>
        public void SaveListsState() {
            SaveListState(inputView, inputListData);
            SaveOutputList();
        }

        public void SaveOutputList() {
            SaveListState(outputView, outputListData);
        }

        /// <summary>
        /// All posts, moderator messages and favourites are chosen by their fixed combo positions
        /// 0, 1 and 2, so these must be added first and in that order. Any other list is selected
        /// as an object.
        /// </summary>
        public void SelectList(IFilterType list, bool isMod) {
            if (list.Id.Equals(UserList.AllPostsId)) {
                SelectList(0, isMod);
                return;
            }
            if (list.Id.Equals(ModeratorMessages.ModMessagesId)) {
                SelectList(1, isMod);
                return;
            }
            if (list.Id.Equals(FavoriteMessages.FavoriteMessagesId)) {
                SelectList(2, isMod);
                return;
            }
            filterComboBox.SelectedItem = list;
            ToggleModMessageButtons(isMod);
        }

        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged, which runs
        /// OnListFilterSelectionChanged and so controller.ChangeFilter. The index is not
        /// range-checked beyond the empty-box case.
        /// </summary>
        public void SelectList(int list, bool isMod) {
            if (filterComboBox.Items.Count == 0) {
                return;
            }
            filterComboBox.ComboBox.SelectedIndex = list;
            ToggleModMessageButtons(isMod);
        }

        /// <summary>
        /// Selects the row after the last aired post. For example, if the last aired post is row 3
        /// of 5, row 4 is selected; if it is row 4, or is not in the list, the choice wraps to row
        /// 0.
        /// </summary>
        public void SelectNextToAir() {
            if (InvokeRequired) {
                Invoke(new Action(SelectNextToAir));
                return;
            }
            if (outputView.Items.Count == 0 || controller.LastToAir.Count == 0) {
                return;
            }
            int nextIndex = 0;
            UserPost lastPost = controller.LastToAir.LastOrDefault();
            if (lastPost != null) {
                ListViewItem lastItem = GetOutputItemForPost(lastPost);
                if (lastItem != null) {
                    nextIndex = lastItem.Index + 1;
                }
            }
            if (nextIndex < 0 || nextIndex >= outputView.Items.Count) {
                nextIndex = 0;
            }
            outputView.SelectedItems.Clear();
            outputView.Items[nextIndex].Selected = true;
        }

        /// <summary>
        /// The old status image is disposed before it is replaced. Disconnecting reuses the
        /// connecting icon, and any unknown status shows as disconnected.
        /// </summary>
        public void SetConnectionStatus(StatusType status) {
            if (InvokeRequired) {
                Invoke(new Action(() => SetConnectionStatus(status)));
                return;
            }
            if (statusLabel.Image != null) {
                statusLabel.Image.Dispose();
            }
            switch (status) {
                case StatusType.Connected:
                    statusLabel.Image = Resources.connected;
                    statusLabel.Text = Resources.ConnectedText;
                    tabPage.ImageKey = "connected";
                    break;
                case StatusType.ConnectionError:
                    statusLabel.Image = Resources.error;
                    statusLabel.Text = Resources.ConnectionErrorText;
                    tabPage.ImageKey = "error";
                    break;
                case StatusType.Connecting:
                    statusLabel.Image = Resources.connecting;
                    statusLabel.Text = Resources.ConnectingText;
                    tabPage.ImageKey = "connecting";
                    break;
                case StatusType.Disconnecting:
                    statusLabel.Image = Resources.connecting;
                    statusLabel.Text = Resources.DisconnectingText;
                    tabPage.ImageKey = "connecting";
                    break;
                default:
                    statusLabel.Image = Resources.disconnected;
                    statusLabel.Text = Resources.DisconnectedText;
                    tabPage.ImageKey = "disconnected";
                    break;
            }
        }

        /// <summary>
        /// The seconds box is enabled only when auto refresh is checked. Setting the two numeric
        /// values can raise ValueChanged, which sends the settings back to the controller; the
        /// designer limits them to 30–600 and 1–100.
        /// </summary>
        public void SetRefreshControls(GeneralOptions generalOptions) {
            ToggleRefreshControls(generalOptions.ShowRefreshOnToolbar);
            refreshCheckbox.Checked = generalOptions.AutoRefresh;
            secondsNumberic.Enabled = refreshCheckbox.Checked;
            secondsNumberic.Value = generalOptions.RefreshTime;
            postCountNumberic.Value = generalOptions.NumberPosts;
        }

        public void SetText(string displayName) {
            Tab.Text = displayName;
        }

        public void ToggleQuaveZaButton(bool enable) {
            ToggleButton(quaveZaButton, enable);
        }

        /// <summary>
        /// Keeps this strip's cue button and the playback strip's cue button in the same state.
        /// </summary>
        public void ToggleCueButton(bool enable) {
            ToggleButton(cueButton, enable);
            playbackToolStrip.ToggleCueButton(enable);
        }

        /// <summary>
        /// Load and reload are always enabled or disabled together, on both strips.
        /// </summary>
        public void ToggleLoadButton(bool enable) {
            ToggleButton(loadButton, enable);
            ToggleButton(reloadButton, enable);
            playbackToolStrip.ToggleLoadButtons(enable);
        }

        /// <summary>
        /// In ModeratorAndPlayback exactly one of load and reload shows: load when show is true,
        /// reload otherwise. In other layouts neither shows on this strip, and the playback strip
        /// is told separately.
        /// </summary>
        public void ToggleLoadVisibility(bool show) {
            if (InvokeRequired) {
                Invoke(new Action(() => ToggleLoadVisibility(show)));
                return;
            }
            loadButton.Visible = show && lastView == TabLayout.ModeratorAndPlayback;
            reloadButton.Visible = !show && lastView == TabLayout.ModeratorAndPlayback;
            playbackToolStrip.ToggleBothLoadVisibility(show);
        }

        /// <summary>
        /// Enabling play also enables cue, on this strip and on the playback strip.
        /// </summary>
        public void TogglePlayButton(bool enable) {
            ToggleButton(playButton, enable);
            ToggleCueButton(enable);
            playbackToolStrip.TogglePlayButton(enable);
            playbackToolStrip.ToggleCueButton(enable);
        }

        /// <summary>
        /// Playback buttons show only with a full license and show set. The play mode label and its
        /// separator also show in the PlaybackOnly layout. At the end, load stays enabled only
        /// while stop is disabled. For example, with play enabled and stop disabled, reload shows
        /// instead of load.
        /// </summary>
        public void TogglePlaybackButtons(bool show) {
            bool visible = show && LicenseManager.Instance.IsFullLicense;
            loadButton.Visible = visible;
            reloadButton.Visible = visible;
            playButton.Visible = visible;
            stopButton.Visible = visible;
            playModeLabel.Visible = visible || lastView == TabLayout.PlaybackOnly;
            toolStripSeparator8.Visible = visible || lastView == TabLayout.PlaybackOnly;
            UserTab userTab = controller.UserTab;
            var device = controller.GetDevice();
            if (userTab != null) {
                SetPlayModeLabel(userTab.PlaybackOptions.AdvanceType);
            }
            // Cue is offered only for a LyricDevice whose tab previews before take and uses the
            // Page scene type.
            showCue = device is LyricDevice && userTab != null && userTab.PlaybackOptions.PreviewBeforeTake && userTab.OutputOptions.SceneType == SceneType.Page;
            cueButton.Visible = visible && showCue;
            playbackToolStrip.ToggleCueVisibility(showCue, false);
            playbackToolStrip.TogglePauseReleaseVisibility(device is LyricDevice, false);
            toolStripSeparator1.Visible = visible;
            // Under the QuaveZa license the status label gives way to the QuaveZa button.
            statusLabel.Visible = !LicenseManager.Instance.IsQuaveZaLicense;
            quaveZaButton.Visible = LicenseManager.Instance.IsQuaveZaLicense;
            if (visible) {
                ToggleLoadButton(!stopButton.Enabled && loadButton.Enabled);
                ToggleLoadVisibility(!playButton.Enabled && !stopButton.Enabled);
            }
        }

        /// <summary>
        /// SetView runs before TogglePlaybackButtons because ToggleLoadVisibility reads lastView,
        /// which SetView updates.
        /// </summary>
        public void TogglePlaybackControls(bool show, TabLayout tabLayout) {
            if (InvokeRequired) {
                Invoke(new Action<bool, TabLayout>(TogglePlaybackControls), show, tabLayout);
                return;
            }
            SetView(tabLayout);
            TogglePlaybackButtons(show);
        }

        public void ToggleStopButton(bool enable) {
            ToggleButton(stopButton, enable);
            playbackToolStrip.ToggleStopButton(enable);
        }

        /// <summary>
        /// Play is ignored while the filter combo box has focus. Play, stop, cue and load also need
        /// their button to be enabled; the other actions always go to the controller.
        /// </summary>
        public void TriggerKeyPressed(ShortcutKeyActionType actionType) {
            switch (actionType) {
                case ShortcutKeyActionType.Play:
                    if (!filterComboBox.Focused && playButton.Enabled) {
                        controller.StartPlayback();
                    }
                    break;
                case ShortcutKeyActionType.Stop:
                    if (stopButton.Enabled) {
                        controller.StopPlayback(false);
                    }
                    break;
                case ShortcutKeyActionType.Cue:
                    if (cueButton.Enabled) {
                        controller.CuePlayback();
                    }
                    break;
                case ShortcutKeyActionType.ClearCanvas:
                    controller.ClearCanvas();
                    break;
                case ShortcutKeyActionType.PauseRelease:
                    controller.PauseRelease();
                    break;
                case ShortcutKeyActionType.AutomaticPlayback:
                    controller.SetAdvanceType(AdvanceType.Automatically);
                    break;
                case ShortcutKeyActionType.ManualPlayback:
                    controller.SetAdvanceType(AdvanceType.Manually);
                    break;
                case ShortcutKeyActionType.Load:
                    if (loadButton.Enabled) {
                        controller.LoadPlayback();
                    }
                    break;
            }
        }

        /// <summary>
        /// Any advance type other than Automatically shows the manual text and icon.
        /// </summary>
        public void SetPlayModeLabel(AdvanceType type) {
            if (InvokeRequired) {
                Invoke(new Action<AdvanceType>(SetPlayModeLabel), type);
                return;
            }
            if (type == AdvanceType.Automatically) {
                playModeLabel.Text = Resources.AutomaticText;
                playModeLabel.Image = Resources.automatic;
                return;
            }
            playModeLabel.Text = Resources.ManualText;
            playModeLabel.Image = Resources.manual;
        }

        /// <summary>
        /// Stores the message and progress action, then refreshes the output count and has the
        /// controller publish the tab status.
        /// </summary>
        public void UpdateStatus(string status, ProgressBarAction action) {
            tabStatus.StatusMessage = status;
            tabStatus.ProgressBarAction = action;
            UpdateStatus();
        }

        public void UpdateStatus() {
            tabStatus.NumberOfOutputPosts = OutputCount;
            controller.UpdateStatus();
        }

        /// <summary>
        /// Clamps a measured row height, so 20 becomes 38, 300 becomes 256 and 64 stays 64.
        /// </summary>
        private int CheckAgainstMinMaxHeight(int height) {
            if (height < MinimumListItemHeight) {
                return MinimumListItemHeight;
            }
            if (height > MaximumListItemHeight) {
                return MaximumListItemHeight;
            }
            return height;
        }

        /// <summary>
        /// A details list's rows are at least as tall as its small image list's images, so a square
        /// image of the wanted height sets the row height. For example, a 15 px header plus 45 px
        /// of three-line text plus 4 gives 64 px rows.
        /// </summary>
        private void DetermineListsSize() {
            var proposedSize = new Size(200, 32);

            inputLineCount = controller.GetLineCountFor(false);
            string inputExample = GetPostExample(inputLineCount);
            int inputHeader = TextRenderer.MeasureText(HeaderExample, controller.InputFont, proposedSize).Height;
            int inputText = TextRenderer.MeasureText(inputExample, controller.InputFont, proposedSize).Height;
            int itemHeight = CheckAgainstMinMaxHeight(inputHeader + inputText + 4);
            inputHeaderHeight = inputHeader;
            inputImageList.ImageSize = new Size(itemHeight, itemHeight);
            inputView.Font = controller.GetAppearanceFor(false).Font;

            outputLineCount = controller.GetLineCountFor(true);
            string outputExample = GetPostExample(outputLineCount);
            int outputHeader = TextRenderer.MeasureText(HeaderExample, controller.OutputFont, proposedSize).Height;
            int outputText = TextRenderer.MeasureText(outputExample, controller.OutputFont, proposedSize).Height;
            itemHeight = CheckAgainstMinMaxHeight(outputHeader + outputText + 4);
            outputHeaderHeight = outputHeader;
            outputImageList.ImageSize = new Size(itemHeight, itemHeight);
            outputView.Font = controller.GetAppearanceFor(true).Font;
        }

        /// <summary>
        /// Clips an image at the column's right edge. With bounds X 100, width 32 and boundsRight
        /// 120, only 20 px fit. The left 20 source pixels are then copied into a temporary bitmap
        /// and drawn unscaled at the bounds' position; with no visible width nothing is drawn.
        /// </summary>
        private void DrawImage(Graphics graphics, Image image, Rectangle bounds, int boundsRight) {
            int visibleWidth = boundsRight - bounds.X;
            if (visibleWidth > bounds.Width) {
                graphics.DrawImage(image, bounds);
                return;
            }
            if (visibleWidth > 0) {
                var cropArea = new Rectangle(0, 0, visibleWidth, bounds.Height);
                using (Bitmap cropped = ((Bitmap)image).Clone(cropArea, image.PixelFormat)) {
                    cropArea.X = bounds.X;
                    cropArea.Y = bounds.Y;
                    graphics.DrawImage(cropped, cropArea);
                }
            }
        }

        /// <summary>
        /// The whole selection of the list moves to the drop index. It is reversed when the dragged
        /// row moves up: dragging row 5 to index 2 hands the rows over last-first. The final true
        /// marks a move within the same list.
        /// </summary>
        private void DroppedInSame(int startIndex, ListViewItem droppedItem, ListView droppedIn) {
            List<ListViewItem> items = droppedIn.SelectedItems.Cast<ListViewItem>().ToList();
            if (droppedItem.Index > startIndex) {
                items.Reverse();
            }
            if (droppedIn == outputView) {
                controller.MoveToOutput(items, startIndex, true);
                return;
            }
            controller.MoveToInput(items, startIndex, true);
        }

        /// <summary>
        /// TextRenderer treats a single &amp; as a mnemonic prefix, so it is doubled to draw a
        /// literal &amp;.
        /// </summary>
        private string FormatPostTextForDraw(string post) {
            return post.Replace("&", "&&");
        }

        /// <summary>
        /// The row under the drop line. When the pointer is in a row's lower half this is the next
        /// row, or null after the last row; otherwise it is the row itself.
        /// </summary>
        private ListViewItem GetBottomItem(ListView droppedIn, DragEventArgs e) {
            Point clientPoint = droppedIn.PointToClient(new Point(e.X, e.Y));
            ListViewItem item = GetItemAt(droppedIn, clientPoint);
            if (item != null) {
                if (item.Bounds.Y + item.Bounds.Height / 2 < clientPoint.Y) {
                    int index = item.Index;
                    if (index < droppedIn.Items.Count - 1) {
                        return droppedIn.Items[index + 1];
                    }
                    return null;
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// For a row at index 3 with Y 100 and height 40, a pointer at Y 125 is past the middle
        /// (120) and gives 4, while Y 110 gives 3. An empty list gives 0.
        /// </summary>
        private int GetDropIndex(ListView droppedIn, DragEventArgs e) {
            Point clientPoint = droppedIn.PointToClient(new Point(e.X, e.Y));
            ListViewItem item = GetItemAt(droppedIn, clientPoint);
            int index = droppedIn.Items.Count;
            if (item != null) {
                index = item.Index;
                if (item.Bounds.Y + item.Bounds.Height / 2 < clientPoint.Y) {
                    index++;
                }
            }
            return index;
        }

        /// <summary>
        /// Icon for the post's source in the second column. Custom sources ask the controller for
        /// their image, and unknown types get the help icon.
        /// </summary>
        private Image GetHeaderImage(UserPost post) {
            switch (post.PostType) {
                case SocialMediaDataSourceType.TwitterAccount:
                    return ImageCacher.GetImage("twitter_new3");
                case SocialMediaDataSourceType.FacebookAccount:
                    return ImageCacher.GetImage("facebook");
                case SocialMediaDataSourceType.RssFeed:
                    return ImageCacher.GetImage("rss");
                case SocialMediaDataSourceType.YouToo:
                    return ImageCacher.GetImage("youtoo");
                case SocialMediaDataSourceType.MassRelevance:
                    return ImageCacher.GetImage("massrelevance");
                case SocialMediaDataSourceType.Moderator:
                    return ImageCacher.GetImage("message");
                case SocialMediaDataSourceType.Instagram:
                case SocialMediaDataSourceType.InstagramUser:
                    return ImageCacher.GetImage("instagram");
                case SocialMediaDataSourceType.Custom:
                    return controller.GetCustomImage(post.CustomSource);
                default:
                    return ImageCacher.GetImage("help");
            }
        }

        /// <summary>
        /// Reads the UserTab from this control's Tag, not tabPage's Tag, so that Tag must hold a
        /// UserTab before rows are drawn.
        /// </summary>
        private string GetHeaderText(UserPost post) {
            OwnerDisplayType displayType = ((UserTab)Tag).GeneralOptions.OwnerDisplayType;
            if (displayType == OwnerDisplayType.Username) {
                return post.User;
            }
            if (displayType == OwnerDisplayType.RealName) {
                return post.RealName;
            }
            return string.Format(HeaderTextFormat, post.User, post.RealName);
        }

        /// <summary>
        /// Matches rows by Y only. A pointer above the first row gives the first row and one below
        /// the last gives the last, so drops in empty space at the ends still find a neighbour;
        /// ListView.GetItemAt is the last fallback.
        /// </summary>
        private ListViewItem GetItemAt(ListView droppedIn, Point cp) {
            if (droppedIn.Items.Count == 0) {
                return null;
            }
            Rectangle rect = droppedIn.GetItemRect(0);
            if (cp.Y < rect.Y) {
                return droppedIn.Items[0];
            }
            rect = droppedIn.GetItemRect(droppedIn.Items.Count - 1);
            if (cp.Y > rect.Y + rect.Height) {
                return droppedIn.Items[droppedIn.Items.Count - 1];
            }
            foreach (ListViewItem item in droppedIn.Items) {
                Rectangle itemRect = droppedIn.GetItemRect(item.Index);
                if (cp.Y >= itemRect.Y && cp.Y <= itemRect.Y + itemRect.Height) {
                    return item;
                }
            }
            return droppedIn.GetItemAt(cp.X, cp.Y);
        }

        /// <summary>
        /// Picks the lookup by list, so any list other than inputView is searched as the output
        /// list.
        /// </summary>
        private ListViewItem GetItemFromPost(UserPost post, ListView list) {
            if (list != inputView) {
                return GetOutputItemForPost(post);
            }
            return GetInputItemForPost(post);
        }

        /// <summary>
        /// Clears the target list's selection and returns the other list's selected rows
        /// last-first, the same order the menu moves use.
        /// </summary>
        private IList<ListViewItem> GetItemsFromParent(ListView droppedIn, ListView parent) {
            droppedIn.SelectedItems.Clear();
            List<ListViewItem> items = parent.SelectedItems.Cast<ListViewItem>().ToList();
            items.Reverse();
            return items;
        }

        /// <summary>
        /// A lineCount of zero or less gives an empty string.
        /// </summary>
        private string GetPostExample(int lineCount) {
            string example = string.Empty;
            for (int i = 0; i < lineCount; i++) {
                example += PostExample;
            }
            return example.TrimEnd('\n');
        }

        /// <summary>
        /// The row above the drop line. With the pointer in a row's lower half this is that row;
        /// otherwise it is the previous row, or null at the top. With no row hit it is the last
        /// row, or null when the list is empty.
        /// </summary>
        private ListViewItem GetTopItem(ListView droppedIn, DragEventArgs e) {
            Point clientPoint = droppedIn.PointToClient(new Point(e.X, e.Y));
            ListViewItem item = GetItemAt(droppedIn, clientPoint);
            if (item != null) {
                if (item.Bounds.Y + item.Bounds.Height / 2 < clientPoint.Y) {
                    return item;
                }
                int index = item.Index;
                if (index != 0) {
                    return droppedIn.Items[index - 1];
                }
                return null;
            }
            if (droppedIn.Items.Count != 0) {
                return droppedIn.Items[droppedIn.Items.Count - 1];
            }
            return null;
        }

        private void OnAddMessageButtonClick(object sender, EventArgs e) {
            controller.AddNewModeratorMessage();
        }

        private void OnClearCanvasClick(object sender, EventArgs e) {
            controller.ClearCanvas();
        }

        /// <summary>
        /// Icon for a list entry in the filter combo box; anything that is not an IFilterType, or
        /// an unknown filter type, gets the help icon.
        /// </summary>
        private Image OnComboBox1GetImageForObject(object arg) {
            var filter = arg as IFilterType;
            if (filter == null) {
                return ImageCacher.GetImage("help");
            }
            switch (filter.FilterType) {
                case FilterType.FacebookAccount:
                    return ImageCacher.GetImage("facebook");
                case FilterType.FacebookPage:
                    return ImageCacher.GetImage("facebook_page2");
                case FilterType.FacebookStatus:
                    return ImageCacher.GetImage("message_facebook");
                case FilterType.TwitterAccount:
                    return ImageCacher.GetImage("twitter_new3");
                case FilterType.TwitterSearch:
                    return ImageCacher.GetImage("twitter_new_view");
                case FilterType.TwitterList:
                    return ImageCacher.GetImage("twitterlist");
                case FilterType.RssFeed:
                    return ImageCacher.GetImage("rss");
                case FilterType.YouToo:
                    return ImageCacher.GetImage("youtoo");
                case FilterType.MassRelevance:
                    return ImageCacher.GetImage("massrelevance");
                case FilterType.Moderator:
                    return ImageCacher.GetImage("message");
                case FilterType.Favorites:
                    return ImageCacher.GetImage("star");
                case FilterType.AllPosts:
                    return ImageCacher.GetImage("messages");
                case FilterType.InstagramAccount:
                    return ImageCacher.GetImage("instagram");
                case FilterType.InstagramList:
                    return ImageCacher.GetImage("instagram_status");
                case FilterType.InstagramSearch:
                    return ImageCacher.GetImage("instagram_search");
                case FilterType.FacebookSearch:
                    return ImageCacher.GetImage("facebook_search");
                case FilterType.ShoutTab:
                    return ImageCacher.GetImage("shout");
                case FilterType.InstagramUser:
                    return ImageCacher.GetImage("instagram_user");
                default:
                    return ImageCacher.GetImage("help");
            }
        }

        /// <summary>
        /// Text for a combo box entry; a non-filter object shows as an empty string.
        /// </summary>
        private string OnComboBox1GetTextForObject(object arg) {
            var filter = arg as IFilterType;
            if (filter != null) {
                return filter.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Return in the combo box text runs the same lookup as leaving it: the controller selects
        /// a list by the typed text.
        /// </summary>
        private void OnComboBox1KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                OnComboBox1Validated(sender, EventArgs.Empty);
            }
        }

        private void OnComboBox1Validated(object sender, EventArgs e) {
            controller.SelectList(filterComboBox.Text);
        }

        private void OnConnectToolStripMenuItemClick(object sender, EventArgs e) {
            controller.ConnectToDevice();
        }

        /// <summary>
        /// Focus follows the mouse into a list, except while the device manager or the rate limit
        /// statistics window has focus, so those windows keep it.
        /// </summary>
        private void OnControlMouseEnter(object sender, EventArgs e) {
            if (DeviceManager.Instance.HasFocus() || RateLimitStatisticsViewController.Instance.HasFocus()) {
                return;
            }
            ((Control)sender).Focus();
        }

        /// <summary>
        /// The preview popup is hidden, keeping a video open when either list has focus. Focus goes
        /// back to lastFocused unless a mouse-down happened in the list since it was entered.
        /// </summary>
        private void OnControlMouseLeave(object sender, EventArgs e) {
            ResetPreviews(sender as ListView, true, InputFocused() || OutputFocused());
            if (DeviceManager.Instance.HasFocus() || RateLimitStatisticsViewController.Instance.HasFocus()) {
                return;
            }
            if (!mouseClicked) {
                lastFocused.Focus();
            }
            mouseClicked = false;
        }

        private void OnCueButtonClick(object sender, EventArgs e) {
            controller.CuePlayback();
        }

        private void OnDisconnectToolStripMenuItemClick(object sender, EventArgs e) {
            controller.DisconnectFromDevice();
        }

        /// <summary>
        /// Wired only to the input view; right-button double-clicks are ignored.
        /// </summary>
        private void OnDoubleClickList(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                return;
            }
            controller.EditPost(inputView.SelectedItems);
        }

        private void OnFavoriteInputClick(object sender, EventArgs e) {
            ToggleFavoritesForSelected(inputView);
        }

        private void OnFavoriteOutputClick(object sender, EventArgs e) {
            ToggleFavoritesForSelected(outputView);
        }

        /// <summary>
        /// Moderator messages are left out, and each user name is sent once however many selected
        /// posts it has.
        /// </summary>
        private void OnInputBlacklistUserButtonClick(object sender, EventArgs e) {
            if (!InputSelection()) {
                return;
            }
            IEnumerable<UserPost> posts = inputView.SelectedItems.Cast<ListViewItem>()
                .Select(i => i.Tag as UserPost)
                .Where(i => !i.IsMod);
            controller.BlacklistUsers(posts.Select(i => i.User).Distinct());
        }

        /// <summary>
        /// The menu does not open with no input selection. The favourite item is hidden in the
        /// moderator-messages and favourites lists, and the reset-counter item shows only when play
        /// counts matter.
        /// </summary>
        private void OnInputContextMenuOpening(object sender, CancelEventArgs e) {
            inputResetCounterToolStripMenuItem.Visible = controller.AutoMovePlayed || controller.ShowPlayCount;
            favoriteInputToolStripMenuItem.Visible = SelectedList.Id != ModeratorMessages.ModMessagesId && !IsFavoriteList;
            e.Cancel = !InputSelection();
            ResetPreviews(inputView, true, false);
        }

        private void OnInputResetCounterToolStripMenuItemClick(object sender, EventArgs e) {
            controller.ResetPlayCounts(inputView.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag as UserPost));
        }

        /// <summary>
        /// Clears both drop markers and repaints so the lines disappear.
        /// </summary>
        private void OnItemDragLeave(object sender, EventArgs e) {
            topItem = bottomItem = null;
            RefreshViews(false);
        }

        /// <summary>
        /// Markers are worked out again on every move. With LockMove set the no-drop cursor shows;
        /// data that is not a ListViewItem still shows a move cursor but gets no markers. Both
        /// neighbours are scrolled into view, the top one last.
        /// </summary>
        private void OnItemDragOver(object sender, DragEventArgs e) {
            topItem = bottomItem = null;
            if (LockMove) {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = DragDropEffects.Move;
            if (!(e.Data.GetData(typeof(ListViewItem)) is ListViewItem)) {
                return;
            }
            var list = (ListView)sender;
            topItem = GetTopItem(list, e);
            bottomItem = GetBottomItem(list, e);
            RefreshViews(false);
            if (bottomItem != null) {
                bottomItem.EnsureVisible();
            }
            if (topItem != null) {
                topItem.EnsureVisible();
            }
        }

        /// <summary>
        /// Accepts any drag that enters a list as a move; OnItemDragOver refines this.
        /// </summary>
        private void OnListDragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Shows the add-message button only for moderator messages, then has the controller load
        /// the chosen list.
        /// </summary>
        private void OnListFilterSelectionChanged(object sender, EventArgs e) {
            var filter = (IFilterType)filterComboBox.SelectedItem;
            if (filter == null) {
                return;
            }
            ToggleModMessageButtons(filter.Id.Equals(ModeratorMessages.ModMessagesId));
            controller.ChangeFilter(filter, false);
        }

        /// <summary>
        /// Right-button drags are ignored. DoDragDrop does not return until the drag ends, and the
        /// drop handlers move the whole selection, not just e.Item.
        /// </summary>
        private void OnListItemDrag(object sender, ItemDragEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                return;
            }
            ResetPreviews(sender as ListView, true, false);
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Within the same list the rows are reordered; otherwise the other list's selection moves
        /// to the drop index. The drop target becomes lastFocused and takes focus.
        /// </summary>
        private void OnListItemDrop(object sender, DragEventArgs e) {
            topItem = bottomItem = null;
            if (LockMove) {
                return;
            }
            var droppedIn = (ListView)sender;
            var droppedItem = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;
            if (droppedItem == null) {
                return;
            }
            int dropIndex = GetDropIndex(droppedIn, e);
            lastFocused = droppedIn;
            lastFocused.Focus();
            if (droppedIn.Items.Contains(droppedItem)) {
                DroppedInSame(dropIndex, droppedItem, droppedIn);
                return;
            }
            if (droppedIn == inputView) {
                IList<ListViewItem> fromOutput = GetItemsFromParent(droppedIn, outputView);
                controller.MoveToInput(fromOutput, dropIndex, false);
                return;
            }
            IList<ListViewItem> fromInput = GetItemsFromParent(droppedIn, inputView);
            controller.MoveToOutput(fromInput, dropIndex, false);
        }

        /// <summary>
        /// State is saved only when a row becomes selected, not when one is deselected.
        /// </summary>
        private void OnListViewItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            var list = sender as ListView;
            if (list == null || !e.IsSelected) {
                return;
            }
            ListStateInformation info = list == outputView ? outputListData : inputListData;
            SaveListState(list, info);
        }

        /// <summary>
        /// While Shift is down the selection handler is detached, so a range selection does not
        /// save state once per row. Space key presses are suppressed.
        /// </summary>
        private void OnListViewKeyDown(object sender, KeyEventArgs e) {
            var list = (ListView)sender;
            switch (e.KeyCode) {
                case Keys.ShiftKey:
                    list.ItemSelectionChanged -= OnListViewItemSelectionChanged;
                    break;
                case Keys.Space:
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        /// <summary>
        /// Reattaches the selection handler detached on Shift down and saves both lists once.
        /// </summary>
        private void OnListViewKeyUp(object sender, KeyEventArgs e) {
            var list = (ListView)sender;
            if (e.KeyCode == Keys.ShiftKey) {
                list.ItemSelectionChanged += OnListViewItemSelectionChanged;
                SaveListsState();
            }
        }

        private void OnListViewMouseDown(object sender, MouseEventArgs e) {
            mouseClicked = true;
            lastFocused = (ListView)sender;
        }

        /// <summary>
        /// A left click while the star is hovered toggles that post's favourite, then clears the
        /// hover so the star is drawn again.
        /// </summary>
        private void OnListViewMouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left && hoverPost != null && hoveringStar) {
                controller.ToggleFavorites(hoverPost, true);
                ResetPreviews(sender as ListView, true, false);
            }
        }

        /// <summary>
        /// Uses Cursor.Position rather than the event's location. The preview zone runs from 38 to
        /// 72 px, which covers the post image drawn from x+39 to x+71. Previews open 90 px to the
        /// right of the row, a video preferring its local location over its URL.
        /// </summary>
        private void OnListViewMouseMove(object sender, MouseEventArgs e) {
            var list = sender as ListView;
            if (list == null) {
                ResetPreviews(null, true, false);
                return;
            }
            Point cursorPoint = list.PointToClient(Cursor.Position);
            ListViewItem item = list.GetItemAt(cursorPoint.X, cursorPoint.Y);
            if (item == null) {
                ResetPreviews(list, true, false);
                return;
            }
            var post = item.Tag as UserPost;
            if (post == null) {
                ResetPreviews(list, true, false);
                return;
            }
            hoverPost = post;
            bool previewing = false;
            if (!controller.HidePostImage) {
                if (!post.HasPostImageAndLocation) {
                    if (controller.PopupShowing) {
                        controller.HidePreview(false);
                    }
                } else if (cursorPoint.X > MinimumListItemHeight && cursorPoint.X < 72) {
                    // The popup reopens only when none is showing or the pointer has moved to
                    // another post.
                    if (!controller.PopupShowing || cachedPost != post) {
                        Point screenPoint = list.PointToScreen(item.Position);
                        if (post.HasVideo) {
                            string video = post.HasVideoLocation ? post.PostVideo.Location : post.PostVideo.Url;
                            controller.ShowPreviewVideo(video, new Point(screenPoint.X + 90, screenPoint.Y));
                        } else {
                            controller.ShowPreviewImage(post.PostImageLocation, new Point(screenPoint.X + 90, screenPoint.Y));
                        }
                        cachedPost = post;
                        list.Focus();
                    }
                    previewing = true;
                } else if (controller.PopupShowing) {
                    controller.HidePreview(cachedPost == post);
                }
            }
            // Moderator posts without a post image location get no star hover.
            if (hoverPost.IsMod && !hoverPost.HasPostImageLocation) {
                ResetPreviews(list, true, false);
                return;
            }
            if (item.SubItems.Count > 1) {
                ListViewItem.ListViewSubItem subItem = item.SubItems[1];
                int middle = subItem.Bounds.Y + subItem.Bounds.Height / 2;
                // Same 16x16 star box that OnOwnerDrawSubItem draws: 18 px in from the second
                // column's right edge, centred on the row.
                var starBounds = new Rectangle(subItem.Bounds.X + subItem.Bounds.Width - 18, middle - 7, 16, 16);
                if (starBounds.Contains(cursorPoint)) {
                    hoveringStar = true;
                    list.Cursor = Cursors.Hand;
                    list.Invalidate();
                    return;
                }
                if (!previewing) {
                    ResetPreviews(list, false, true);
                    return;
                }
                list.Invalidate();
            }
        }

        /// <summary>
        /// Scrolling moves rows under the pointer, so hover and preview are cleared.
        /// </summary>
        private void OnListViewMouseWheel(object sender, MouseEventArgs e) {
            ResetPreviews(sender as ListView, true, false);
        }

        /// <summary>
        /// The first column fills what the second leaves, minus two scroll-bar widths: a 600 px
        /// list with a 120 px second column and 17 px scroll bars gets 446 px.
        /// </summary>
        private void OnListViewResize(object sender, EventArgs e) {
            var list = (ListView)sender;
            if (list.Columns.Count < 2) {
                return;
            }
            list.Columns[0].Width = list.Width - list.Columns[1].Width - SystemInformation.VerticalScrollBarWidth * 2;
        }

        /// <summary>
        /// The handler is detached around PerformLayout so the forced layout does not queue itself
        /// again. BeginInvoke runs it after the current layout has finished.
        /// </summary>
        private void OnToolStripLayoutCompleted(object sender, EventArgs e) {
            var strip = (ToolStrip)sender;
            if (strip.IsHandleCreated) {
                strip.BeginInvoke(new Action(() => {
                    strip.LayoutCompleted -= OnToolStripLayoutCompleted;
                    strip.PerformLayout();
                    strip.LayoutCompleted += OnToolStripLayoutCompleted;
                }));
            }
        }

        private void OnLoadButtonClick(object sender, EventArgs e) {
            controller.LoadPlayback();
        }

        /// <summary>
        /// The favourite item shows when any selected row is not a moderator message. The cue item
        /// follows showCue and the cue button's enabled state, and the menu does not open without a
        /// selection.
        /// </summary>
        private void OnOutputContextMenuOpening(object sender, CancelEventArgs e) {
            favoriteOutputToolStripMenuItem.Visible = outputView.SelectedItems.OfType<ListViewItem>()
                .Select(i => i.Tag as UserPost)
                .Any(i => !i.IsMod);
            cuePostToolStripMenuItem.Visible = showCue;
            cuePostToolStripMenuItem.Enabled = cueButton.Enabled;
            bool showReset = controller.AutoMovePlayed || controller.ShowPlayCount;
            toolStripSeparator7.Visible = showReset;
            outputResetCounterToolStripMenuItem.Visible = showReset;
            e.Cancel = !OutputSelection();
            ResetPreviews(outputView, true, false);
        }

        private void OnOutputResetCounterToolStripMenuItemClick(object sender, EventArgs e) {
            controller.ResetPlayCounts(outputView.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag as UserPost));
        }

        /// <summary>
        /// Headers use originalFont with a 3 px inset, whatever font the rows use.
        /// </summary>
        private void OnOwnerDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e) {
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, e.Header.Text, originalFont, new Rectangle(e.Bounds.X + 3, e.Bounds.Y + 3, e.Bounds.Width - 3, e.Bounds.Height - 3), Color.Black, Color.Transparent, TextFormatFlags.EndEllipsis);
        }

        /// <summary>
        /// Paints one cell. Column 0 gets the avatar, optional post image, header, text and extras
        /// laid out left to right. Column 1 gets the source icon, post time and star. Drop markers
        /// come last so they sit over both.
        /// </summary>
        private void OnOwnerDrawSubItem(object sender, DrawListViewSubItemEventArgs e) {
            var post = (UserPost)e.Item.Tag;
            ListAppearanceObject appearance = controller.GetAppearanceFor(post.Outputted);
            Font font = appearance.Font;
            ListView list = e.Item.ListView;
            Color secondaryColor = SystemColors.GrayText;
            Color textColor, backColor;
            if (e.Item.Selected) {
                backColor = ListViewExtensions.GetBackColor(e.Item);
                secondaryColor = textColor = ListViewExtensions.GetForeColor(e.Item);
            } else {
                bool highlighted = true;
                // Unselected rows take the first style that applies: last aired, then cued (both
                // only in the output list), then outputted moderator messages. Otherwise they keep
                // the post's own appearance with grey secondary text.
                if (controller.LastToAir.Contains(post) && list == outputView) {
                    appearance = controller.GetAppearanceFor(AppearanceType.LastToAir);
                } else if (controller.CurrentlyCued.Contains(post) && list == outputView) {
                    appearance = controller.GetAppearanceFor(AppearanceType.Cued);
                } else if (post.IsMod && post.Outputted) {
                    appearance = controller.GetAppearanceFor(AppearanceType.ModMessages);
                } else {
                    highlighted = false;
                }
                textColor = appearance.TextColor;
                backColor = appearance.BackColor;
                if (highlighted) {
                    secondaryColor = textColor;
                }
            }
            using (var backBrush = new SolidBrush(backColor)) {
                e.Graphics.FillRectangle(backBrush, e.Bounds);
            }
            int x = e.Bounds.X;
            int y = e.Bounds.Y;
            int width = e.Bounds.Width;
            int height = e.Bounds.Height;
            int right = x + width;
            if (e.ColumnIndex == 0) {
                // In the output list, non-moderator posts show the default image instead of their
                // avatar when ShowDefaultImage is on.
                string avatarLocation = controller.ShowDefaultImage && list == outputView && !post.IsMod ? controller.DefaultImageLocation : post.AvatarLocation;
                Image avatar = controller.GetImage(avatarLocation);
                if (avatar != null) {
                    DrawImage(e.Graphics, avatar, new Rectangle(x + 3, y + 4, 32, 32), right);
                }
                bool isInput = list == inputView;
                int headerHeight = (isInput ? inputHeaderHeight : outputHeaderHeight) + 1;
                TextFormatFlags textFlags = TextFormatFlags.EndEllipsis;
                if (isInput && inputLineCount > 1 || !isInput && outputLineCount > 1) {
                    textFlags |= TextFormatFlags.WordBreak;
                }
                // Text starts at 40 px, which is a 3 px margin, a 32 px avatar and a gap. A shown
                // post image adds 36 px, so the text starts at 76 px, and the play overlay is
                // centred on the image at x+47.
                int offset = 40;
                bool hidePostImage = controller.HidePostImage;
                if (!hidePostImage && post.HasPostImageAndLocation) {
                    Image postImage = controller.GetImage(post.PostImageLocation);
                    if (postImage != null) {
                        offset += 36;
                        var imageBounds = new Rectangle(x + 3 + 36, y + 4, 32, 32);
                        DrawImage(e.Graphics, postImage, imageBounds, right);
                        if (post.HasVideo) {
                            var playLocation = new Point(imageBounds.X + imageBounds.Width / 2 - 8, imageBounds.Y + imageBounds.Height / 2 - 8);
                            DrawImage(e.Graphics, ImageCacher.GetImage("playback"), new Rectangle(playLocation, new Size(16, 16)), right);
                        }
                    }
                }
                // The post text fills the cell below the header line and keeps 2 px free at the
                // bottom.
                var textBounds = new Rectangle(x + offset, y + headerHeight, width - offset, height - headerHeight - 2);
                TextRenderer.DrawText(e.Graphics, FormatPostTextForDraw(post.Text), font, textBounds, textColor, backColor, textFlags);
                string headerText = GetHeaderText(post);
                var headerFont = new Font(font, FontStyle.Bold);
                Size headerSize = TextRenderer.MeasureText(headerText, headerFont);
                // The header's bounds are as high as its own line: Windows keeps text drawn without
                // WordBreak on one line, but Mono wraps it, over the post's text.
                var headerBounds = new Rectangle(x + offset, y + 1, width - offset, headerSize.Height);
                TextRenderer.DrawText(e.Graphics, headerText, headerFont, headerBounds, textColor, backColor, TextFormatFlags.EndEllipsis);
                headerFont.Dispose();
                int headerWidth = headerSize.Width;
                // Location, missing or hidden image icon, character count and play count follow
                // the header in that order, each moving offset to the right past itself.
                if (controller.ShowPostLocation && post.HasLocation) {
                    string location = post.Location;
                    int locationX = x + headerWidth + offset;
                    int locationWidth = TextRenderer.MeasureText(location, font).Width;
                    offset += locationWidth;
                    int drawWidth = locationWidth + locationX < width ? locationWidth : width - locationX;
                    TextRenderer.DrawText(e.Graphics, location, font, new Rectangle(locationX, y + 1, drawWidth, height - 1), textColor, backColor, TextFormatFlags.EndEllipsis);
                }
                // An icon shows when the post image is hidden by option, or when an original image
                // URL exists but no local image does.
                bool missingImage = !post.HasPostImageAndLocation && post.HasOriginalPostImageUrl;
                bool hiddenImage = hidePostImage && post.HasPostImageAndLocation;
                if (hiddenImage || missingImage) {
                    var iconBounds = new Rectangle(x + headerWidth + offset, y - 1, 16, 16);
                    Image icon;
                    if (post.HasVideo) {
                        icon = hiddenImage ? ImageCacher.GetImage("videocamera") : ImageCacher.GetImage("videocamera_delete");
                    } else {
                        icon = hiddenImage ? ImageCacher.GetImage("camera") : ImageCacher.GetImage("camera_delete");
                    }
                    DrawImage(e.Graphics, icon, iconBounds, right);
                    offset += 18;
                }
                if (controller.ShowCharacterCount) {
                    string countText = CustomExtensions.ToCharacterCountText(post.CharacterCount);
                    int countX = x + headerWidth + offset;
                    int countWidth = TextRenderer.MeasureText(countText, font).Width;
                    offset += countWidth;
                    int drawWidth = countWidth + countX < width ? countWidth : width - countX;
                    TextRenderer.DrawText(e.Graphics, countText, font, new Rectangle(countX, y + 1, drawWidth, height - 1), secondaryColor, backColor, TextFormatFlags.EndEllipsis);
                }
                // Input rows show a play count only when it is above zero. It turns dark red once
                // auto-move is on and the count has reached AutoMovePlayedCount.
                if (controller.ShowPlayCount && (!isInput || post.PlayCount > 0)) {
                    int playCount = post.PlayCount;
                    int playCountX = x + headerWidth + offset;
                    int remaining = width - playCountX;
                    int drawWidth = remaining < 0 ? 0 : remaining;
                    Color playCountColor = controller.AutoMovePlayed && controller.AutoMovePlayedCount <= playCount ? Color.DarkRed : secondaryColor;
                    TextRenderer.DrawText(e.Graphics, CustomExtensions.ToPlayCountText(playCount), font, new Rectangle(playCountX, y + 1, drawWidth, height - 1), playCountColor, backColor, TextFormatFlags.EndEllipsis);
                }
            } else {
                int middle = y + height / 2;
                Image sourceImage = GetHeaderImage(post);
                DrawImage(e.Graphics, sourceImage, new Rectangle(x + 5, middle - 7, 16, 16), right);
                // Half a line's height, so the time text is centred on the row's middle like the
                // 16 px icons.
                int halfLineHeight = TextRenderer.MeasureText(GetPostExample(1), font).Height / 2;
                var timeBounds = new Rectangle(x + 23, middle - halfLineHeight, width - 40, height - height / 2);
                TextRenderer.DrawText(e.Graphics, controller.FormatPostTime(post), font, timeBounds, textColor, backColor, TextFormatFlags.EndEllipsis);
                bool isFavorite = controller.IsFavorite(post);
                // The star is drawn for favourites and for the hovered post, filled for favourites
                // and while the pointer is on it.
                if (post.Equals(hoverPost) || isFavorite) {
                    Image star = isFavorite || hoveringStar ? ImageCacher.GetImage("star") : ImageCacher.GetImage("star_empty");
                    DrawImage(e.Graphics, star, new Rectangle(x + width - 18, middle - 7, 16, 16), right);
                }
            }
            // When the drop point is at either end of a list only one marker exists and it is 2 px
            // thick. Between two rows each row gets 1 px, making a 2 px line across the boundary.
            int lineHeight = bottomItem == null || topItem == null ? 2 : 1;
            if (e.Item == bottomItem) {
                e.Graphics.FillRectangle(hoverBrush, x, y, width, lineHeight);
            }
            if (e.Item == topItem) {
                e.Graphics.FillRectangle(hoverBrush, x, y + height - lineHeight, width, lineHeight);
            }
        }

        private void OnPauseReleaseClick(object sender, EventArgs e) {
            controller.PauseRelease();
        }

        private void OnPlayButtonClick(object sender, EventArgs e) {
            controller.StartPlayback();
        }

        /// <summary>
        /// Runs on a thread-pool thread, since this watcher has no synchronizing object. A Changed
        /// event with the same last-write time is ignored, and any exception while reading the time
        /// drops the event.
        /// </summary>
        private void OnPlaybackPostsWatcherChanged(object sender, System.IO.FileSystemEventArgs e) {
            try {
                DateTime modified = System.IO.File.GetLastWriteTime(e.FullPath);
                if (modified.Ticks != playbackPostsModified.Ticks) {
                    playbackPostsModified = modified;
                    controller.PlaybackPostsFileChanged();
                }
            } catch {
            }
        }

        /// <summary>
        /// Any change to a refresh control sends all three current values to the controller.
        /// </summary>
        private void OnPostCountNumbericValueChanged(object sender, EventArgs e) {
            controller.UpdateRefreshControls(refreshCheckbox.Checked, (int)secondsNumberic.Value, (int)postCountNumberic.Value);
        }

        /// <summary>
        /// Same duplicate check as the playback-posts handler, for the posts control file; it also
        /// runs on a thread-pool thread.
        /// </summary>
        private void OnPostWatcherChanged(object sender, System.IO.FileSystemEventArgs e) {
            try {
                DateTime modified = System.IO.File.GetLastWriteTime(e.FullPath);
                if (modified.Ticks != postsLastModified.Ticks) {
                    postsLastModified = modified;
                    controller.PostsFileChanged();
                }
            } catch {
            }
        }

        private void OnResetClick(object sender, EventArgs e) {
            controller.ResetInput();
        }

        private void OnRefreshCheckboxClick(object sender, EventArgs e) {
            secondsNumberic.Enabled = refreshCheckbox.Checked;
            controller.UpdateRefreshControls(refreshCheckbox.Checked, (int)secondsNumberic.Value, (int)postCountNumberic.Value);
        }

        private void OnReloadClick(object sender, EventArgs e) {
            controller.ReloadPlayback();
        }

        private void OnSecondsNumbericValueChanged(object sender, EventArgs e) {
            controller.UpdateRefreshControls(refreshCheckbox.Checked, (int)secondsNumberic.Value, (int)postCountNumberic.Value);
        }

        /// <summary>
        /// Whether the tab is connected is read from the label text, so it relies on
        /// SetConnectionStatus's texts. The menu offers only the action that applies.
        /// </summary>
        private void OnStatusLabelMouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right && connectionStatusMenu != null) {
                bool connected = statusLabel.Text.Equals(Resources.ConnectedText);
                connectToolStripMenuItem.Visible = !connected;
                disconnectToolStripMenuItem.Visible = connected;
                connectionStatusMenu.Show(Cursor.Position);
            }
        }

        private void OnStopButtonClick(object sender, EventArgs e) {
            controller.StopPlayback(false);
        }

        /// <summary>
        /// Same duplicate check, for the tab-details file; this watcher's events arrive on the UI
        /// thread.
        /// </summary>
        private void OnTabSettingsWatcherChanged(object sender, System.IO.FileSystemEventArgs e) {
            try {
                DateTime modified = System.IO.File.GetLastWriteTime(e.FullPath);
                if (modified.Ticks != tabLastModified.Ticks) {
                    tabLastModified = modified;
                    controller.TabSettingsFileChanged();
                }
            } catch {
            }
        }

        /// <summary>
        /// Hides the preview, clears the star hover and optionally the hovered post, then resets
        /// the cursor and repaints so hover stars disappear.
        /// </summary>
        private void ResetPreviews(ListView view, bool resetHoverPost, bool ignoreVideo) {
            if (controller.PopupShowing) {
                controller.HidePreview(ignoreVideo);
            }
            hoveringStar = false;
            if (resetHoverPost) {
                hoverPost = null;
            }
            view.Cursor = Cursors.Default;
            view.Invalidate();
        }

        /// <summary>
        /// The selection handler is detached so reselecting rows does not overwrite the saved state
        /// partway through. Posts no longer listed are skipped, and selections are added to the
        /// current ones.
        /// </summary>
        private void RestoreListState(ListView list, ListStateInformation info) {
            if (InvokeRequired) {
                Invoke(new Action(() => RestoreListState(list, info)));
                return;
            }
            if (list.Items.Count == 0) {
                return;
            }
            list.ItemSelectionChanged -= OnListViewItemSelectionChanged;
            foreach (UserPost post in info.SelectedPosts) {
                ListViewItem item = GetItemFromPost(post, list);
                if (item != null) {
                    item.Selected = true;
                }
            }
            // A saved top index of 40 with 25 rows is clamped to 24. Scrolling to the last row and
            // then back up leaves the top row near the top of the view.
            int topIndex = info.TopIndex;
            int lastIndex = list.Items.Count - 1;
            if (topIndex < 0) {
                topIndex = 0;
            } else if (topIndex > lastIndex) {
                topIndex = lastIndex;
            }
            list.EnsureVisible(lastIndex);
            list.EnsureVisible(topIndex);
            list.ItemSelectionChanged += OnListViewItemSelectionChanged;
        }

        /// <summary>
        /// TopIndex becomes -1 when the list has no top item, and RestoreListState clamps that to
        /// 0.
        /// </summary>
        private void SaveListState(ListView list, ListStateInformation info) {
            if (InvokeRequired) {
                Invoke(new Action(() => SaveListState(list, info)));
                return;
            }
            info.SelectedPosts = list.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag as UserPost).ToList();
            info.TopIndex = list.Items.IndexOf(list.TopItem);
        }

        /// <summary>
        /// Selects the rows with the selection handler detached, so state is not saved once per
        /// row; callers save afterwards.
        /// </summary>
        private void SelectRange(ListView view, int startIndex, int endIndex) {
            view.ItemSelectionChanged -= OnListViewItemSelectionChanged;
            for (int i = startIndex; i <= endIndex; i++) {
                view.Items[i].Selected = true;
            }
            view.ItemSelectionChanged += OnListViewItemSelectionChanged;
        }

        /// <summary>
        /// Without a full license every layout becomes ModeratorOnly. PlaybackOnly hides the input
        /// side and shows the playback strip, and the splitter goes to a third of the width instead
        /// of half: 900 px gives 300 instead of 450.
        /// </summary>
        private void SetView(TabLayout view) {
            if (!LicenseManager.Instance.IsFullLicense) {
                view = TabLayout.ModeratorOnly;
            }
            bool showModerator = view != TabLayout.PlaybackOnly;
            if (!showModerator) {
                // The playback strip gets the controller every time PlaybackOnly is requested,
                // even when the layout is unchanged.
                playbackToolStrip.Controller = controller;
            }
            if (lastView == view) {
                return;
            }
            lastView = view;
            inputListPanel.Visible = showModerator;
            topPanel.Visible = showModerator;
            moveBackButton.Visible = showModerator;
            moveToInputToolStripMenuItem.Visible = showModerator;
            playbackToolStripPanel.Visible = !showModerator;
            int divisor = showModerator ? 2 : 3;
            splitContainer1.SplitterDistance = splitContainer1.ClientSize.Width / divisor;
        }

        /// <summary>
        /// Turning a watcher on is skipped while its Path is empty; turning it off is always
        /// attempted. Failures are logged only when turning it on.
        /// </summary>
        private void SetWatchEvent(System.IO.FileSystemWatcher watcher, bool value) {
            try {
                if (value && string.IsNullOrEmpty(watcher.Path)) {
                    return;
                }
                watcher.EnableRaisingEvents = value;
            } catch (Exception ex) {
                if (value) {
                    LogManager.Log("UserTabPage", string.Format("Failed to enable file system watcher for {0} in {1}", watcher.Filter, watcher.Path), ex, LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread when needed, so the controller can enable buttons from worker
        /// threads.
        /// </summary>
        private void ToggleButton(ToolStripButton button, bool enable) {
            if (InvokeRequired) {
                Invoke(new Action(() => ToggleButton(button, enable)));
                return;
            }
            button.Enabled = enable;
        }

        /// <summary>
        /// Moderator messages are skipped. Only the last toggle passes true, so with three posts
        /// the calls get false, false, true.
        /// </summary>
        private void ToggleFavoritesForSelected(ListView listView) {
            List<UserPost> posts = listView.SelectedItems.OfType<ListViewItem>()
                .Select(i => i.Tag as UserPost)
                .Where(i => !i.IsMod)
                .ToList();
            for (int i = 0; i < posts.Count; i++) {
                controller.ToggleFavorites(posts[i], i == posts.Count - 1);
            }
            ResetPreviews(listView, true, false);
        }

        /// <summary>
        /// Separator and add-message button show only while moderator messages are the selected
        /// list.
        /// </summary>
        private void ToggleModMessageButtons(bool isMod) {
            toolStripSeparator3.Visible = isMod;
            addMessageButton.Visible = isMod;
        }

        /// <summary>
        /// Shows or hides all the auto-refresh controls on the input strip together.
        /// </summary>
        private void ToggleRefreshControls(bool show) {
            toolStripSeparator2.Visible = show;
            refreshCheckbox.Visible = show;
            secondsNumberic.Visible = show;
            secondsLabel.Visible = show;
            postCountNumberic.Visible = show;
            toolStripLabel5.Visible = show;
        }

        /// <summary>
        /// The components container owns the context menus and image lists created with it, so
        /// disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with layout suspended throughout. The watchers start off with wildcard
        /// filters that WatcherFilter replaces, and the constructor then changes the synchronizing
        /// object of two of them.
        /// </summary>
        private void InitializeComponent() {
            components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Renlerix.Enterprise.SocialMedia.UserInterface.UserTabPage));
            this.splitContainer1 = new global::System.Windows.Forms.SplitContainer();
            this.inputListPanel = new global::System.Windows.Forms.Panel();
            this.inputView = new global::MivaTro.Enterprise.Infrastructure.UserInterface.DoubleBufferedListView();
            this.columnHeader1 = new global::System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new global::System.Windows.Forms.ColumnHeader();
            this.inputContextMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.editPostToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.favoriteInputToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new global::System.Windows.Forms.ToolStripSeparator();
            this.inputResetCounterToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.inputBlackListUserButton = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new global::System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.inputImageList = new global::System.Windows.Forms.ImageList(this.components);
            this.inputToolStrip = new global::System.Windows.Forms.ToolStrip();
            this.incomingPostsLabel = new global::System.Windows.Forms.ToolStripLabel();
            this.moveToOutputButton = new global::System.Windows.Forms.ToolStripButton();
            this.editPostButton = new global::System.Windows.Forms.ToolStripButton();
            this.deleteInput = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new global::System.Windows.Forms.ToolStripSeparator();
            this.addMessageButton = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            this.refreshCheckbox = new global::MivaTro.Enterprise.Infrastructure.UserInterface.ToolStripCheckBox();
            this.secondsNumberic = new global::MivaTro.Enterprise.Infrastructure.UserInterface.ToolStripNumericUpDown();
            this.secondsLabel = new global::System.Windows.Forms.ToolStripLabel();
            this.postCountNumberic = new global::MivaTro.Enterprise.Infrastructure.UserInterface.ToolStripNumericUpDown();
            this.toolStripLabel5 = new global::System.Windows.Forms.ToolStripLabel();
            this.playbackToolStripPanel = new global::System.Windows.Forms.Panel();
            this.playbackToolStrip = new global::Renlerix.Enterprise.SocialMedia.UserInterface.Playback.PlaybackToolStrip();
            this.outputView = new global::MivaTro.Enterprise.Infrastructure.UserInterface.DoubleBufferedListView();
            this.columnHeader3 = new global::System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new global::System.Windows.Forms.ColumnHeader();
            this.outputContextMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveToInputToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.cuePostToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.favoriteOutputToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new global::System.Windows.Forms.ToolStripSeparator();
            this.outputResetCounterToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new global::System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem1 = new global::System.Windows.Forms.ToolStripMenuItem();
            this.outputImageList = new global::System.Windows.Forms.ImageList(this.components);
            this.outputToolStrip = new global::System.Windows.Forms.ToolStrip();
            this.outputLabel = new global::System.Windows.Forms.ToolStripLabel();
            this.moveBackButton = new global::System.Windows.Forms.ToolStripButton();
            this.deleteButton = new global::System.Windows.Forms.ToolStripButton();
            this.statusLabel = new global::System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.stopButton = new global::System.Windows.Forms.ToolStripButton();
            this.playButton = new global::System.Windows.Forms.ToolStripButton();
            this.cueButton = new global::System.Windows.Forms.ToolStripButton();
            this.quaveZaButton = new global::System.Windows.Forms.ToolStripButton();
            this.loadButton = new global::System.Windows.Forms.ToolStripButton();
            this.reloadButton = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new global::System.Windows.Forms.ToolStripSeparator();
            this.playModeLabel = new global::System.Windows.Forms.ToolStripLabel();
            this.searchLabel = new global::System.Windows.Forms.Label();
            this.tabPage = new global::System.Windows.Forms.TabPage();
            this.topPanel = new global::System.Windows.Forms.Panel();
            this.resetButton = new global::System.Windows.Forms.Button();
            this.filterComboBox = new global::MivaTro.Enterprise.Infrastructure.UserInterface.ImageComboBox();
            this.refreshButton = new global::System.Windows.Forms.Button();
            this.tabSettingsButton = new global::System.Windows.Forms.Button();
            this.postWatcher = new global::System.IO.FileSystemWatcher();
            this.connectionStatusMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.tabSettingsWatcher = new global::System.IO.FileSystemWatcher();
            this.playbackPostsWatcher = new global::System.IO.FileSystemWatcher();
            ((global::System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.inputListPanel.SuspendLayout();
            this.inputContextMenu.SuspendLayout();
            this.inputToolStrip.SuspendLayout();
            this.playbackToolStripPanel.SuspendLayout();
            this.outputContextMenu.SuspendLayout();
            this.outputToolStrip.SuspendLayout();
            this.tabPage.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.connectionStatusMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.inputListPanel);
            this.splitContainer1.Panel1.Controls.Add(this.playbackToolStripPanel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.outputView);
            this.splitContainer1.Panel2.Controls.Add(this.outputToolStrip);
            // 
            // inputListPanel
            // 
            this.inputListPanel.Controls.Add(this.inputView);
            this.inputListPanel.Controls.Add(this.inputToolStrip);
            resources.ApplyResources(this.inputListPanel, "inputListPanel");
            this.inputListPanel.Name = "inputListPanel";
            // 
            // inputView
            // 
            this.inputView.AllowDrop = true;
            this.inputView.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.inputView.ContextMenuStrip = this.inputContextMenu;
            resources.ApplyResources(this.inputView, "inputView");
            this.inputView.FullRowSelect = true;
            this.inputView.Name = "inputView";
            this.inputView.OwnerDraw = true;
            this.inputView.SmallImageList = this.inputImageList;
            this.inputView.UseCompatibleStateImageBehavior = false;
            this.inputView.View = global::System.Windows.Forms.View.Details;
            this.inputView.DrawColumnHeader += new global::System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.OnOwnerDrawColumnHeader);
            this.inputView.DrawSubItem += new global::System.Windows.Forms.DrawListViewSubItemEventHandler(this.OnOwnerDrawSubItem);
            this.inputView.ItemDrag += new global::System.Windows.Forms.ItemDragEventHandler(this.OnListItemDrag);
            this.inputView.DragDrop += new global::System.Windows.Forms.DragEventHandler(this.OnListItemDrop);
            this.inputView.DragEnter += new global::System.Windows.Forms.DragEventHandler(this.OnListDragEnter);
            this.inputView.DragOver += new global::System.Windows.Forms.DragEventHandler(this.OnItemDragOver);
            this.inputView.DragLeave += new global::System.EventHandler(this.OnItemDragLeave);
            this.inputView.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnListViewKeyDown);
            this.inputView.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.OnListViewKeyUp);
            this.inputView.MouseClick += new global::System.Windows.Forms.MouseEventHandler(this.OnListViewMouseClick);
            this.inputView.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.OnDoubleClickList);
            this.inputView.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDown);
            this.inputView.MouseEnter += new global::System.EventHandler(this.OnControlMouseEnter);
            this.inputView.MouseLeave += new global::System.EventHandler(this.OnControlMouseLeave);
            this.inputView.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.OnListViewMouseMove);
            this.inputView.MouseWheel += new global::System.Windows.Forms.MouseEventHandler(this.OnListViewMouseWheel);
            this.inputView.Resize += new global::System.EventHandler(this.OnListViewResize);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // inputContextMenu
            // 
            this.inputContextMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.moveToolStripMenuItem,
            this.editPostToolStripMenuItem,
            this.favoriteInputToolStripMenuItem,
            this.deleteToolStripMenuItem1,
            this.toolStripSeparator6,
            this.inputResetCounterToolStripMenuItem,
            this.inputBlackListUserButton,
            this.toolStripSeparator4,
            this.selectAllToolStripMenuItem});
            this.inputContextMenu.Name = "inputContextMenu";
            resources.ApplyResources(this.inputContextMenu, "inputContextMenu");
            this.inputContextMenu.Opening += new global::System.ComponentModel.CancelEventHandler(this.OnInputContextMenuOpening);
            // 
            // moveToolStripMenuItem
            // 
            this.moveToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.nav_right_green;
            this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
            resources.ApplyResources(this.moveToolStripMenuItem, "moveToolStripMenuItem");
            this.moveToolStripMenuItem.Click += new global::System.EventHandler(this.OnMoveToOutputClick);
            // 
            // editPostToolStripMenuItem
            // 
            this.editPostToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.message_edit;
            this.editPostToolStripMenuItem.Name = "editPostToolStripMenuItem";
            resources.ApplyResources(this.editPostToolStripMenuItem, "editPostToolStripMenuItem");
            this.editPostToolStripMenuItem.Click += new global::System.EventHandler(this.OnEditPostClick);
            // 
            // favoriteInputToolStripMenuItem
            // 
            this.favoriteInputToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.star;
            this.favoriteInputToolStripMenuItem.Name = "favoriteInputToolStripMenuItem";
            resources.ApplyResources(this.favoriteInputToolStripMenuItem, "favoriteInputToolStripMenuItem");
            this.favoriteInputToolStripMenuItem.Click += new global::System.EventHandler(this.OnFavoriteInputClick);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.delete;
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            resources.ApplyResources(this.deleteToolStripMenuItem1, "deleteToolStripMenuItem1");
            this.deleteToolStripMenuItem1.Click += new global::System.EventHandler(this.OnDeleteInputToolStripMenuItemClick);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // inputResetCounterToolStripMenuItem
            // 
            this.inputResetCounterToolStripMenuItem.Name = "inputResetCounterToolStripMenuItem";
            resources.ApplyResources(this.inputResetCounterToolStripMenuItem, "inputResetCounterToolStripMenuItem");
            this.inputResetCounterToolStripMenuItem.Click += new global::System.EventHandler(this.OnInputResetCounterToolStripMenuItemClick);
            // 
            // inputBlackListUserButton
            // 
            this.inputBlackListUserButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.blacklist_user;
            this.inputBlackListUserButton.Name = "inputBlackListUserButton";
            resources.ApplyResources(this.inputBlackListUserButton, "inputBlackListUserButton");
            this.inputBlackListUserButton.Click += new global::System.EventHandler(this.OnInputBlacklistUserButtonClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Click += new global::System.EventHandler(this.OnSelectAllToolStripMenuItemClick);
            // 
            // inputImageList
            // 
            this.inputImageList.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("inputImageList.ImageStream")));
            this.inputImageList.TransparentColor = global::System.Drawing.Color.Transparent;
            this.inputImageList.Images.SetKeyName(0, "error_32.png");
            this.inputImageList.Images.SetKeyName(1, "message_48.png");
            // 
            // inputToolStrip
            // 
            this.inputToolStrip.BackColor = global::System.Drawing.Color.Transparent;
            this.inputToolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.inputToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.incomingPostsLabel,
            this.moveToOutputButton,
            this.editPostButton,
            this.deleteInput,
            this.toolStripSeparator3,
            this.addMessageButton,
            this.toolStripSeparator2,
            this.refreshCheckbox,
            this.secondsNumberic,
            this.secondsLabel,
            this.postCountNumberic,
            this.toolStripLabel5});
            resources.ApplyResources(this.inputToolStrip, "inputToolStrip");
            this.inputToolStrip.Name = "inputToolStrip";
            this.inputToolStrip.ShowItemToolTips = false;
            // 
            // incomingPostsLabel
            // 
            this.incomingPostsLabel.Name = "incomingPostsLabel";
            resources.ApplyResources(this.incomingPostsLabel, "incomingPostsLabel");
            // 
            // moveToOutputButton
            // 
            this.moveToOutputButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.nav_right_green;
            resources.ApplyResources(this.moveToOutputButton, "moveToOutputButton");
            this.moveToOutputButton.Name = "moveToOutputButton";
            this.moveToOutputButton.Click += new global::System.EventHandler(this.OnMoveToOutputClick);
            // 
            // editPostButton
            // 
            this.editPostButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.message_edit;
            resources.ApplyResources(this.editPostButton, "editPostButton");
            this.editPostButton.Name = "editPostButton";
            this.editPostButton.Click += new global::System.EventHandler(this.OnEditPostClick);
            // 
            // deleteInput
            // 
            this.deleteInput.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.delete;
            resources.ApplyResources(this.deleteInput, "deleteInput");
            this.deleteInput.Name = "deleteInput";
            this.deleteInput.Click += new global::System.EventHandler(this.OnDeleteInputToolStripMenuItemClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // addMessageButton
            // 
            this.addMessageButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.message_add;
            resources.ApplyResources(this.addMessageButton, "addMessageButton");
            this.addMessageButton.Name = "addMessageButton";
            this.addMessageButton.Click += new global::System.EventHandler(this.OnAddMessageButtonClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // refreshCheckbox
            // 
            this.refreshCheckbox.BackColor = global::System.Drawing.Color.Transparent;
            this.refreshCheckbox.Checked = false;
            this.refreshCheckbox.CheckState = global::System.Windows.Forms.CheckState.Unchecked;
            resources.ApplyResources(this.refreshCheckbox, "refreshCheckbox");
            this.refreshCheckbox.Margin = new global::System.Windows.Forms.Padding(2, 2, 0, 2);
            this.refreshCheckbox.Name = "refreshCheckbox";
            this.refreshCheckbox.UseVisualStyleBackColor = false;
            this.refreshCheckbox.Click += new global::System.EventHandler(this.OnRefreshCheckboxClick);
            // 
            // secondsNumberic
            // 
            this.secondsNumberic.DecimalPlaces = 0;
            this.secondsNumberic.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.secondsNumberic.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.secondsNumberic.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.secondsNumberic.Name = "secondsNumberic";
            resources.ApplyResources(this.secondsNumberic, "secondsNumberic");
            this.secondsNumberic.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.secondsNumberic.ValueChanged += new global::System.EventHandler(this.OnSecondsNumbericValueChanged);
            // 
            // secondsLabel
            // 
            this.secondsLabel.Name = "secondsLabel";
            resources.ApplyResources(this.secondsLabel, "secondsLabel");
            // 
            // postCountNumberic
            // 
            this.postCountNumberic.DecimalPlaces = 0;
            this.postCountNumberic.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.postCountNumberic.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.postCountNumberic.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.postCountNumberic.Name = "postCountNumberic";
            resources.ApplyResources(this.postCountNumberic, "postCountNumberic");
            this.postCountNumberic.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.postCountNumberic.ValueChanged += new global::System.EventHandler(this.OnPostCountNumbericValueChanged);
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Name = "toolStripLabel5";
            resources.ApplyResources(this.toolStripLabel5, "toolStripLabel5");
            // 
            // playbackToolStripPanel
            // 
            this.playbackToolStripPanel.Controls.Add(this.playbackToolStrip);
            resources.ApplyResources(this.playbackToolStripPanel, "playbackToolStripPanel");
            this.playbackToolStripPanel.Name = "playbackToolStripPanel";
            // 
            // playbackToolStrip
            // 
            resources.ApplyResources(this.playbackToolStrip, "playbackToolStrip");
            this.playbackToolStrip.BackColor = global::System.Drawing.SystemColors.Window;
            this.playbackToolStrip.DrawBorder = false;
            this.playbackToolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.playbackToolStrip.LayoutStyle = global::System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.playbackToolStrip.Name = "playbackToolStrip";
            this.playbackToolStrip.RenderMode = global::System.Windows.Forms.ToolStripRenderMode.System;
            this.playbackToolStrip.ShowItemToolTips = false;
            // 
            // outputView
            // 
            this.outputView.AllowDrop = true;
            this.outputView.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.outputView.ContextMenuStrip = this.outputContextMenu;
            resources.ApplyResources(this.outputView, "outputView");
            this.outputView.FullRowSelect = true;
            this.outputView.Name = "outputView";
            this.outputView.OwnerDraw = true;
            this.outputView.SmallImageList = this.outputImageList;
            this.outputView.UseCompatibleStateImageBehavior = false;
            this.outputView.View = global::System.Windows.Forms.View.Details;
            this.outputView.DrawColumnHeader += new global::System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.OnOwnerDrawColumnHeader);
            this.outputView.DrawSubItem += new global::System.Windows.Forms.DrawListViewSubItemEventHandler(this.OnOwnerDrawSubItem);
            this.outputView.ItemDrag += new global::System.Windows.Forms.ItemDragEventHandler(this.OnListItemDrag);
            this.outputView.DragDrop += new global::System.Windows.Forms.DragEventHandler(this.OnListItemDrop);
            this.outputView.DragEnter += new global::System.Windows.Forms.DragEventHandler(this.OnListDragEnter);
            this.outputView.DragOver += new global::System.Windows.Forms.DragEventHandler(this.OnItemDragOver);
            this.outputView.DragLeave += new global::System.EventHandler(this.OnItemDragLeave);
            this.outputView.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnListViewKeyDown);
            this.outputView.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.OnListViewKeyUp);
            this.outputView.MouseClick += new global::System.Windows.Forms.MouseEventHandler(this.OnListViewMouseClick);
            this.outputView.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDown);
            this.outputView.MouseEnter += new global::System.EventHandler(this.OnControlMouseEnter);
            this.outputView.MouseLeave += new global::System.EventHandler(this.OnControlMouseLeave);
            this.outputView.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.OnListViewMouseMove);
            this.outputView.MouseWheel += new global::System.Windows.Forms.MouseEventHandler(this.OnListViewMouseWheel);
            this.outputView.Resize += new global::System.EventHandler(this.OnListViewResize);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // outputContextMenu
            // 
            this.outputContextMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.moveToInputToolStripMenuItem,
            this.cuePostToolStripMenuItem,
            this.favoriteOutputToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator7,
            this.outputResetCounterToolStripMenuItem,
            this.toolStripSeparator5,
            this.selectAllToolStripMenuItem1});
            this.outputContextMenu.Name = "outputContextMenu";
            resources.ApplyResources(this.outputContextMenu, "outputContextMenu");
            this.outputContextMenu.Opening += new global::System.ComponentModel.CancelEventHandler(this.OnOutputContextMenuOpening);
            // 
            // moveToInputToolStripMenuItem
            // 
            this.moveToInputToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.nav_left_blue;
            this.moveToInputToolStripMenuItem.Name = "moveToInputToolStripMenuItem";
            resources.ApplyResources(this.moveToInputToolStripMenuItem, "moveToInputToolStripMenuItem");
            this.moveToInputToolStripMenuItem.Click += new global::System.EventHandler(this.OnMoveToInputClick);
            // 
            // cuePostToolStripMenuItem
            // 
            this.cuePostToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.nav_right_gray;
            this.cuePostToolStripMenuItem.Name = "cuePostToolStripMenuItem";
            resources.ApplyResources(this.cuePostToolStripMenuItem, "cuePostToolStripMenuItem");
            this.cuePostToolStripMenuItem.Click += new global::System.EventHandler(this.OnCueButtonClick);
            // 
            // favoriteOutputToolStripMenuItem
            // 
            this.favoriteOutputToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.star;
            this.favoriteOutputToolStripMenuItem.Name = "favoriteOutputToolStripMenuItem";
            resources.ApplyResources(this.favoriteOutputToolStripMenuItem, "favoriteOutputToolStripMenuItem");
            this.favoriteOutputToolStripMenuItem.Click += new global::System.EventHandler(this.OnFavoriteOutputClick);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new global::System.EventHandler(this.OnDeleteOutputToolStripMenuItemClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // outputResetCounterToolStripMenuItem
            // 
            this.outputResetCounterToolStripMenuItem.Name = "outputResetCounterToolStripMenuItem";
            resources.ApplyResources(this.outputResetCounterToolStripMenuItem, "outputResetCounterToolStripMenuItem");
            this.outputResetCounterToolStripMenuItem.Click += new global::System.EventHandler(this.OnOutputResetCounterToolStripMenuItemClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // selectAllToolStripMenuItem1
            // 
            this.selectAllToolStripMenuItem1.Name = "selectAllToolStripMenuItem1";
            resources.ApplyResources(this.selectAllToolStripMenuItem1, "selectAllToolStripMenuItem1");
            this.selectAllToolStripMenuItem1.Click += new global::System.EventHandler(this.OnSelectAllToolStripMenuItemClick);
            // 
            // outputImageList
            // 
            this.outputImageList.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.outputImageList, "outputImageList");
            this.outputImageList.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // outputToolStrip
            // 
            this.outputToolStrip.BackColor = global::System.Drawing.Color.Transparent;
            this.outputToolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.outputToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.outputLabel,
            this.moveBackButton,
            this.deleteButton,
            this.statusLabel,
            this.toolStripSeparator1,
            this.stopButton,
            this.playButton,
            this.cueButton,
            this.quaveZaButton,
            this.loadButton,
            this.reloadButton,
            this.toolStripSeparator8,
            this.playModeLabel});
            resources.ApplyResources(this.outputToolStrip, "outputToolStrip");
            this.outputToolStrip.Name = "outputToolStrip";
            this.outputToolStrip.ShowItemToolTips = false;
            // 
            // outputLabel
            // 
            this.outputLabel.Name = "outputLabel";
            resources.ApplyResources(this.outputLabel, "outputLabel");
            // 
            // moveBackButton
            // 
            this.moveBackButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.nav_left_blue;
            resources.ApplyResources(this.moveBackButton, "moveBackButton");
            this.moveBackButton.Name = "moveBackButton";
            this.moveBackButton.Click += new global::System.EventHandler(this.OnMoveToInputClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.delete;
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new global::System.EventHandler(this.OnDeleteOutputToolStripMenuItemClick);
            // 
            // statusLabel
            // 
            this.statusLabel.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.statusLabel.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.disconnected;
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.OnStatusLabelMouseUp);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // stopButton
            // 
            this.stopButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.stopButton, "stopButton");
            this.stopButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.stop;
            this.stopButton.Name = "stopButton";
            this.stopButton.Click += new global::System.EventHandler(this.OnStopButtonClick);
            // 
            // playButton
            // 
            this.playButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.playButton, "playButton");
            this.playButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.playback;
            this.playButton.Name = "playButton";
            this.playButton.Click += new global::System.EventHandler(this.OnPlayButtonClick);
            // 
            // cueButton
            // 
            this.cueButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cueButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.nav_right_gray;
            resources.ApplyResources(this.cueButton, "cueButton");
            this.cueButton.Name = "cueButton";
            this.cueButton.Click += new global::System.EventHandler(this.OnCueButtonClick);
            // 
            // quaveZaButton
            // 
            this.quaveZaButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.quaveZaButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.media_load;
            this.quaveZaButton.Name = "quaveZaButton";
            resources.ApplyResources(this.quaveZaButton, "quaveZaButton");
            this.quaveZaButton.Click += new global::System.EventHandler(this.OnLoadButtonClick);
            // 
            // loadButton
            // 
            this.loadButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.loadButton, "loadButton");
            this.loadButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.media_load;
            this.loadButton.Name = "loadButton";
            this.loadButton.Click += new global::System.EventHandler(this.OnLoadButtonClick);
            // 
            // reloadButton
            // 
            this.reloadButton.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.reloadButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.media_load;
            resources.ApplyResources(this.reloadButton, "reloadButton");
            this.reloadButton.Name = "reloadButton";
            this.reloadButton.Click += new global::System.EventHandler(this.OnReloadClick);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // playModeLabel
            // 
            this.playModeLabel.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.playModeLabel.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.automatic;
            this.playModeLabel.Name = "playModeLabel";
            resources.ApplyResources(this.playModeLabel, "playModeLabel");
            // 
            // searchLabel
            // 
            resources.ApplyResources(this.searchLabel, "searchLabel");
            this.searchLabel.Name = "searchLabel";
            // 
            // tabPage
            // 
            this.tabPage.Controls.Add(this.splitContainer1);
            this.tabPage.Controls.Add(this.topPanel);
            resources.ApplyResources(this.tabPage, "tabPage");
            this.tabPage.Name = "tabPage";
            this.tabPage.UseVisualStyleBackColor = true;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.resetButton);
            this.topPanel.Controls.Add(this.filterComboBox);
            this.topPanel.Controls.Add(this.refreshButton);
            this.topPanel.Controls.Add(this.tabSettingsButton);
            this.topPanel.Controls.Add(this.searchLabel);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            // 
            // resetButton
            // 
            this.resetButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.document_delete;
            resources.ApplyResources(this.resetButton, "resetButton");
            this.resetButton.Name = "resetButton";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new global::System.EventHandler(this.OnResetClick);
            // 
            // filterComboBox
            // 
            this.filterComboBox.DropDownWidth = 261;
            this.filterComboBox.ItemHeight = 18;
            resources.ApplyResources(this.filterComboBox, "filterComboBox");
            this.filterComboBox.Name = "filterComboBox";
            this.filterComboBox.SelectedItem = null;
            // 
            // refreshButton
            // 
            this.refreshButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.document_refresh;
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new global::System.EventHandler(this.OnRefreshClick);
            // 
            // tabSettingsButton
            // 
            this.tabSettingsButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.gears;
            resources.ApplyResources(this.tabSettingsButton, "tabSettingsButton");
            this.tabSettingsButton.Name = "tabSettingsButton";
            this.tabSettingsButton.UseVisualStyleBackColor = true;
            this.tabSettingsButton.Click += new global::System.EventHandler(this.OnEditSettingsClick);
            // 
            // postWatcher
            // 
            // The watchers start once the tab gives them its folder (SetWatchEvent): under Mono a
            // watcher initialised or started without a folder holds an inotify instance for good.
            this.postWatcher.EnableRaisingEvents = false;
            this.postWatcher.Filter = "*control.xml";
            this.postWatcher.NotifyFilter = global::System.IO.NotifyFilters.LastWrite;
            this.postWatcher.SynchronizingObject = this;
            this.postWatcher.Changed += new global::System.IO.FileSystemEventHandler(this.OnPostWatcherChanged);
            // 
            // connectionStatusMenu
            // 
            this.connectionStatusMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem});
            this.connectionStatusMenu.Name = "connectionStatusMenu";
            resources.ApplyResources(this.connectionStatusMenu, "connectionStatusMenu");
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
            this.connectToolStripMenuItem.Click += new global::System.EventHandler(this.OnConnectToolStripMenuItemClick);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            resources.ApplyResources(this.disconnectToolStripMenuItem, "disconnectToolStripMenuItem");
            this.disconnectToolStripMenuItem.Click += new global::System.EventHandler(this.OnDisconnectToolStripMenuItemClick);
            // 
            // tabSettingsWatcher
            // 
            this.tabSettingsWatcher.EnableRaisingEvents = false;
            this.tabSettingsWatcher.Filter = "*tab-details.xml";
            this.tabSettingsWatcher.NotifyFilter = global::System.IO.NotifyFilters.LastWrite;
            this.tabSettingsWatcher.SynchronizingObject = this;
            this.tabSettingsWatcher.Changed += new global::System.IO.FileSystemEventHandler(this.OnTabSettingsWatcherChanged);
            // 
            // playbackPostsWatcher
            // 
            this.playbackPostsWatcher.EnableRaisingEvents = false;
            this.playbackPostsWatcher.Filter = "*playbackposts.xml";
            this.playbackPostsWatcher.NotifyFilter = global::System.IO.NotifyFilters.LastWrite;
            this.playbackPostsWatcher.SynchronizingObject = this;
            this.playbackPostsWatcher.Changed += new global::System.IO.FileSystemEventHandler(this.OnPlaybackPostsWatcherChanged);
            // 
            // UserTabPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.Transparent;
            this.Name = "UserTabPage";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.inputListPanel.ResumeLayout(false);
            this.inputListPanel.PerformLayout();
            this.inputContextMenu.ResumeLayout(false);
            this.inputToolStrip.ResumeLayout(false);
            this.inputToolStrip.PerformLayout();
            this.playbackToolStripPanel.ResumeLayout(false);
            this.outputContextMenu.ResumeLayout(false);
            this.outputToolStrip.ResumeLayout(false);
            this.outputToolStrip.PerformLayout();
            this.tabPage.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.connectionStatusMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Both lists are double-buffered details views with owner-drawn cells; their row heights
        /// come from the image lists below.
        /// </summary>
        private DoubleBufferedListView inputView;
        private DoubleBufferedListView outputView;
        /// <summary>
        /// Never draws images here; its image size is set only to control the input rows' height.
        /// </summary>
        private ImageList inputImageList;
        private ImageList outputImageList;
        private ContextMenuStrip inputContextMenu, outputContextMenu;
        private ToolStripMenuItem moveToolStripMenuItem, editPostToolStripMenuItem, moveToInputToolStripMenuItem, deleteToolStripMenuItem, deleteToolStripMenuItem1, cuePostToolStripMenuItem, favoriteOutputToolStripMenuItem, favoriteInputToolStripMenuItem, inputResetCounterToolStripMenuItem, outputResetCounterToolStripMenuItem, inputBlackListUserButton;
        private ToolStrip inputToolStrip, outputToolStrip;
        private ToolStripLabel incomingPostsLabel, outputLabel, playModeLabel;
        private ToolStripButton moveToOutputButton, editPostButton, moveBackButton, deleteButton, deleteInput, addMessageButton, playButton, stopButton, cueButton, loadButton, quaveZaButton, reloadButton;
        
        private ToolStripCheckBox refreshCheckbox;
        private ToolStripNumericUpDown secondsNumberic, postCountNumberic;
        private ToolStripSeparator toolStripSeparator1, toolStripSeparator2, toolStripSeparator3, toolStripSeparator4, toolStripSeparator5, toolStripSeparator6, toolStripSeparator7, toolStripSeparator8;
        private ToolStripLabel secondsLabel, toolStripLabel5, statusLabel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.ImageComboBox filterComboBox;
        private Button refreshButton, resetButton;
        private Label searchLabel;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private TabPage tabPage;
        private Button tabSettingsButton;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem1;
        private System.Windows.Forms.Panel topPanel;
        private SplitContainer splitContainer1;
        private System.Windows.Forms.Panel inputListPanel;
        private System.Windows.Forms.Panel playbackToolStripPanel;
        private ToolStripMenuItem disconnectToolStripMenuItem;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ContextMenuStrip connectionStatusMenu;
        /// <summary>
        /// Reports writes to the tab's posts control file to OnPostWatcherChanged.
        /// </summary>
        private System.IO.FileSystemWatcher postWatcher;
        /// <summary>
        /// Reports writes to the tab-details file; its events are marshalled to this control.
        /// </summary>
        private System.IO.FileSystemWatcher tabSettingsWatcher;
        /// <summary>
        /// Reports writes to the playback-posts file to OnPlaybackPostsWatcherChanged.
        /// </summary>
        private System.IO.FileSystemWatcher playbackPostsWatcher;
        /// <summary>
        /// Shown instead of the input list in the PlaybackOnly layout; its events are wired in the
        /// constructor to the same handlers as this page's buttons.
        /// </summary>
        private PlaybackToolStrip playbackToolStrip;
    }
}
