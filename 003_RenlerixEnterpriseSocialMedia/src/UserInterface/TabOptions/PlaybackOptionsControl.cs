using Renlerix.Enterprise.Automation.Automation;
using Renlerix.Enterprise.Automation.ChannelBox.Devices;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using MivaTro.Enterprise.Infrastructure.Objects;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Managers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.Playback;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers;
using Renlerix.ChannelBox.Scene.Controls;
using Renlerix.ChannelBox.Scene.Objects;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    /// <summary>
    ///     The <see cref="PlaybackOptionsControl" /> is a <see cref="UserControl" /> that contains all playback options.
    /// </summary>
    public partial class PlaybackOptionsControl : UserControl, IControlledOptionsEditor
    {
        /// <summary>
        /// .lyr file extension
        /// </summary>
        private const string LyricFileExtension = ".lyr";

        /// <summary>
        /// Regex for using in trim method
        /// </summary>
        private const string LyricSceneIdTrimPattern = @"^\d+$";

        /// <summary>
        /// Represents an empty channelbox action
        /// </summary>
        private readonly ButtonObject stopSceneAction;

        /// <summary>
        /// Field holds <see cref="TimeOnAirPopupControl"/> to manage time on air display and update.
        /// </summary>
        private readonly TimeOnAirPopupControl timeOnAirPopupControl;

        /// <summary>
        /// Field holds <see cref="ApplicationController"/> for managing relation between jobs/tabs.
        /// </summary>
        private ApplicationController applicationController;

        /// <summary>
        ///     Field holds <see cref="PlaybackOptions" /> of this <see cref="UserControl" />.
        /// </summary>
        private PlaybackOptions options;

        /// <summary>
        /// Determines whether to raise <see cref="SceneTypeChangedEvent"/> or not.
        /// </summary>
        private bool raiseEvent;

        /// <summary>
        /// Current scene type
        /// </summary>
        private SceneType sceneType;

        /// <summary>
        /// Holds the user tab. Don't set it the controller will get it at runtime.
        /// </summary>
        private UserTab tab;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PlaybackOptionsControl" /> class.
        /// </summary>
        public PlaybackOptionsControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;

            options = new PlaybackOptions();

            // Channelbox related init
            stopSceneAction = new ButtonObject { Name = Resources.StopSceneActionText };
            // Lists every AdvanceType value in its declared order.
            foreach (var item in Enum.GetValues(typeof(AdvanceType)))
            {
                advanceComboBox.Items.Add(item);
            }

            // Lyric related init
            executeMacroCheckBox.InitHelpButton(Resources.ExecuteEmbeddedMacroTitle, Resources.ExecuteEmbeddedMacroMessage);
            previewBeforeTakeCheckbox.InitHelpButton(Resources.PreviewBeforeTakeTitle, Resources.PreviewBeforeTakeMessage);

            // General init
            forceStopCheckbox.InitHelpButton(Resources.ForceAStopTitle, Resources.ForceAStopMessage);
            ((ListObject<Device>)DeviceManager.Instance.Devices).ItemAdded += DevicesManagerItemAddedOrRemoved;
            ((ListObject<Device>)DeviceManager.Instance.Devices).ItemRemoved += DevicesManagerItemAddedOrRemoved;
            frameBufferComboBox.Items.AddRange(new object[] { FrameBufferType.Fb1, FrameBufferType.Fb2 });

            // Only set after the designer has built the controls, and only to this value
            // afterwards. Radio-button changes made during InitializeComponent still see false and
            // do not notify listeners.
            raiseEvent = true;

            // Time On Air related init
            timeOnAirPopupControl = new TimeOnAirPopupControl();
            labelWithPopupMenu1.PopupMenuControlBase = timeOnAirPopupControl;

        }

        /// <summary>
        /// An event to notify controls that listen for changes to this class
        /// </summary>
        public event EventHandler SceneTypeChangedEvent = delegate { };

        /// <summary>
        ///     Gets or sets <see cref="IOptions" />.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IOptions Options
        {
            get => options;
            set
            {
                // Values of other option types are ignored, and the current options stay in place.
                if (value is PlaybackOptions)
                {
                    options = value as PlaybackOptions;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Injects an <see cref="ApplicationController"/>.
        /// </summary>
        /// <param name="controller">Holds the <see cref="ApplicationController"/>.</param>
        public void InjectController(ApplicationController controller)
        {
            applicationController = controller;
        }

        /// <summary>
        /// An event triggered by <see cref="ApplicationController"/> when a of the job's scene type changes.
        /// </summary>
        /// <param name="sender">Holds the <see cref="ApplicationController"/>.</param>
        /// <param name="e">Holds the scene type of the job's.</param>
        public void OnSceneTypeChanged(object sender, EventArgs e)
        {
            // raiseEvent is false here so that setting the radio buttons below does not fire
            // SceneTypeChangedEvent back to the controller that sent this change. That would loop
            // between tabs.
            raiseEvent = false;
            // The controller passes the SceneType as the sender, not as event args.
            // SceneTypeChangedEvent is raised the same way in OnSceneTypeRadioChanged.
            sceneType = (SceneType)sender;
            var isCrawl = sceneType == SceneType.Crawl;

            crawlRadioButton.Checked = isCrawl;
            pageRadioButton.Checked = !isCrawl;

            UpdateDevicePanel();
            raiseEvent = true;
        }

        /// <summary>
        /// Resets the populated <see cref="PlaybackOptions"/>.
        /// </summary>
        public void PrepareForDefaultOptions()
        {
            // Reset settings in the options
            options = new PlaybackOptions();

            // Populate cleared controls with necessary data
            PopulateTabs();
            PopulateDevices();

            // Select the appropriate devices and tabs
            SelectDevice();
            SelectNextTab();

            // Restore all options to their defaults
            playbackControlCheckBox.Enabled = true;

            // Each default is written to options and its control in one statement, so the options
            // and the UI cannot drift apart after a reset.
            frameBufferComboBox.SelectedItem = options.FrameBuffer = FrameBufferType.Fb1;

            deletePostCheckBox.Checked = options.DeleteAfterAir = true;
            blacklistPostsCheckBox.Checked = options.BlacklistAfterAir = false;

            followPlayingItem.Checked = options.FollowItems = false;
            followPlaybackOnlyCheckBox.Checked = options.FollowPlaybackOnly = true;
            loopPlayback.Checked = options.LoopPlayback = false;
            otherTabPlaybackCheckBox.Checked = options.StartPlaybackForOtherTab = false;
            forceStopCheckbox.Checked = options.ForceStop = false;

            executeMacroCheckBox.Checked = options.ExecuteMacro = false;
            previewBeforeTakeCheckbox.Checked = options.PreviewBeforeTake = true;
            playbackControlCheckBox.Checked = options.PlaybackEnabled = false;

            advanceComboBox.SelectedItem = options.AdvanceType = AdvanceType.Manually;
            sceneComboBox.Text = options.SceneId = string.Empty;

            autoMovePostsCheckBox.Checked = options.AutoMovePlayed = false;
            autoMoveAiredCounterNumericUpDown.Value = options.AutoMovePlayedCount = 5;

            playActionComboBox.Text = options.PlayAction = string.Empty;
            stopActionComboBox.Text = options.StopAction = string.Empty;

            crawlTextComboBox.Text = options.CrawlTextBox = string.Empty;
            dirTextBox.Text = options.MessageDirectory = string.Empty;

            postsPerPageNumericUpDown.Value = options.PostsPerPage = 1;
            // Both seconds controls show the same SecondsPerPage value, so both are reset
            // together.
            secondsPerPageNumericUpDown.Value = secondsPerPostNumeric.Value = options.SecondsPerPage = 5;

            postSpacerBox.Text = options.PostSpacer = string.Empty;

            timeOnAirPopupControl.Options = options;

            // After a reset, crawl mode is applied without notifying listeners.
            OnSceneTypeChanged(SceneType.Crawl, EventArgs.Empty);
        }

        /// <summary>
        ///     Clears all Channelbox collections.
        /// </summary>
        private void ClearChannelBoxObjects()
        {
            sceneComboBox.Items.Clear();
            stopActionComboBox.Items.Clear();
            playActionComboBox.Items.Clear();
            crawlTextComboBox.Items.Clear();

            sceneComboBox.Text = stopActionComboBox.Text = playActionComboBox.Text = string.Empty;
        }

        /// <summary>
        /// Device manager item added or removed event.
        /// </summary>
        /// <param name="obj">Device object.</param>
        private void DevicesManagerItemAddedOrRemoved(Device obj)
        {
            // The current selection is saved before PopulateDevices clears the list, and then
            // restored. If that device was removed, the first entry is selected instead.
            var item = deviceComboBox.SelectedItem as Device;

            PopulateDevices();
            SelectDevice(item);
        }

        /// <summary>
        /// Ensures that child controls are visually organized properly
        /// </summary>
        private void EnsureOrder()
        {
            SetChildIndex(optionsPanel, 0);
            SetChildIndex(lyricOptionsPanel, 1);
            SetChildIndex(crawlPagePlaybackPanel, 2);
            SetChildIndex(pagePlaybackPanel, 3);
            SetChildIndex(lyricPanel, 4);
            SetChildIndex(channelBoxPanel, 5);
            SetChildIndex(playbackPanel, 6);
            SetChildIndex(sceneTypePanel, 7);
        }

        /// <summary>
        /// OnAdvanceComboBoxSelectedIndexChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnAdvanceComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The interval controls and the time-on-air label are shown only when paging advances
            // automatically.
            options.AdvanceType = (AdvanceType)advanceComboBox.SelectedItem;
            var value = options.AdvanceType == AdvanceType.Automatically;

            everyLabel.Visible = value;
            secondsPerPageNumericUpDown.Visible = value;
            secondsLabel.Visible = value;
            labelWithPopupMenu1.Visible = value;
        }

        /// <summary>
        /// OnAutoAiredCounterCheckBoxCheckedChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnAutoAiredCounterCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            options.AutoMovePlayed = autoMovePostsCheckBox.Checked;
            // The counter can be edited only while auto-move is on.
            autoMoveAiredCounterNumericUpDown.Enabled = options.AutoMovePlayed;
            UpdatePlaybackOptions();
        }

        /// <summary>
        /// OnAutoMoveAiredCounterNumericUpDownValueChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnAutoMoveAiredCounterNumericUpDownValueChanged(object sender, EventArgs e)
        {
            options.AutoMovePlayedCount = (int)autoMoveAiredCounterNumericUpDown.Value;
        }

        /// <summary>
        /// OnCrawlObjectBoxTextChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnCrawlObjectBoxTextChanged(object sender, EventArgs e)
        {
            options.CrawlTextBox = crawlObjectBox.Text;
        }

        /// <summary>
        /// OnCrawlTextComboBoxSelectedIndexChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnCrawlTextComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(crawlTextComboBox.SelectedItem is TextBoxObject item))
            {
                return;
            }

            options.CrawlTextBox = item.Name;
        }

        /// <summary>
        /// OnBlacklistPostCheckBoxCheckedChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnBlacklistPostCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            options.BlacklistAfterAir = blacklistPostsCheckBox.Checked;
            UpdatePlaybackOptions();
        }

        /// <summary>
        /// OnDeletePostCheckBoxCheckedChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnDeletePostCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            options.DeleteAfterAir = deletePostCheckBox.Checked;
            UpdatePlaybackOptions();
        }

        /// <summary>
        /// OnDeviceComboBoxFormat event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="ListControlConvertEventArgs"/> associated with event.</param>
        private void OnDeviceComboBoxFormat(object sender, ListControlConvertEventArgs e)
        {
            if (!(e.ListItem is Device device))
            {
                return;
            }

            e.Value = device.Name;
        }

        /// <summary>
        /// OnDeviceComboBoxSelectedIndexChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnDeviceComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(deviceComboBox.SelectedItem is Device device))
            {
                return;
            }

            options.Device = device;
            SetDeviceObjects();
            UpdateDevicePanel();
        }

        /// <summary>
        /// OnDeviceManagerButtonClick event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnDeviceManagerButtonClick(object sender, EventArgs e)
        {
            DeviceManager.Instance.ShowSettings();
        }

        /// <summary>
        /// OnDirTextBoxTextChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnDirTextBoxTextChanged(object sender, EventArgs e)
        {
            options.MessageDirectory = dirTextBox.Text;
        }

        /// <summary>
        /// OnExecuteMacroCheckBoxCheckedChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnExecuteMacroCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            options.ExecuteMacro = executeMacroCheckBox.Checked;
        }

        /// <summary>
        /// OnFollowPlaybackOnlyChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnFollowPlaybackOnlyChanged(object sender, EventArgs e)
        {
            options.FollowPlaybackOnly = followPlaybackOnlyCheckBox.Checked;
        }

        /// <summary>
        /// OnFollowPlayingItemCheckedChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnFollowPlayingItemCheckedChanged(object sender, EventArgs e)
        {
            options.FollowItems = followPlayingItem.Checked;
            // Follow-playback-only matters only when both following and playback are enabled. This
            // condition is repeated in OnPlaybackControlCheckBoxCheckedChanged.
            followPlaybackOnlyCheckBox.Enabled = options.FollowItems && options.PlaybackEnabled;
        }

        /// <summary>
        /// OnForceStopCheckboxChecked event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnForceStopCheckboxChecked(object sender, EventArgs e)
        {
            options.ForceStop = forceStopCheckbox.Checked;
        }

        /// <summary>
        /// OnFrameBufferComboBoxSelectedIndexChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnFrameBufferComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            options.FrameBuffer = (FrameBufferType)frameBufferComboBox.SelectedItem;
        }

        /// <summary>
        /// OnLoopPlaybackCheckedChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnLoopPlaybackCheckedChanged(object sender, EventArgs e)
        {
            options.LoopPlayback = loopPlayback.Checked;
            UpdatePlaybackOptions();
        }

        /// <summary>
        /// OnOtherTabPlaybackCheckBoxCheckedChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnOtherTabPlaybackCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            options.StartPlaybackForOtherTab = otherTabPlaybackCheckBox.Checked;
            UpdatePlaybackOptions();
        }

        /// <summary>
        /// OnPlayActionComboBoxSelectedIndexChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnPlayActionComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(playActionComboBox.SelectedItem is ButtonObject item))
            {
                return;
            }

            options.PlayAction = item.Name;
        }

        /// <summary>
        /// OnPlayActionComboBoxValidated event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnPlayActionComboBoxValidated(object sender, EventArgs e)
        {
            options.PlayAction = playActionComboBox.Text;
        }

        /// <summary>
        /// OnPlaybackControlCheckBoxCheckedChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnPlaybackControlCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            var value = playbackControlCheckBox.Checked;
            options.PlaybackEnabled = value;
            deviceTypeLabel.Enabled = value;
            sceneLabel.Enabled = value;
            followPlayingItem.Enabled = value;
            followPlaybackOnlyCheckBox.Enabled = value && options.FollowItems;
            sceneComboBox.Enabled = value;
            playActionLabel.Enabled = value;
            playActionComboBox.Enabled = value;
            postSpacerBox.Enabled = value;
            previewBeforeTakeCheckbox.Enabled = value;
            postSpaceLabel.Enabled = value;
            everyLabel.Enabled = value;
            executeMacroCheckBox.Enabled = value;
            advanceComboBox.Enabled = value;
            labelWithPopupMenu1.Enabled = value;
            frameBufferLabel.Enabled = value;
            frameBufferComboBox.Enabled = value;
            secondsLabel.Enabled = value;
            secondsPerPostNumeric.Enabled = value;
            secondsPerCrawlLabel.Enabled = value;
            stopActionLabel.Enabled = value;
            crawlObjectBox.Enabled = value;
            crawlLabel.Enabled = value;
            deviceManagerButton.Enabled = value;
            stopActionComboBox.Enabled = value;
            crawlTextBoxLabel.Enabled = value;
            deviceComboBox.Enabled = value;
            crawlTextComboBox.Enabled = value;
            sceneIdLabel.Enabled = value;
            sceneIdBox.Enabled = value;
            messageDirLabel.Enabled = value;
            dirTextBox.Enabled = value;
            postsPerPageLabel.Enabled = value;
            postsPerPageNumericUpDown.Enabled = value;
            secondsPerPageLabel.Enabled = value;
            secondsPerPageNumericUpDown.Enabled = value;
            // After-air options have their own conflict rules, so they are refreshed here and not
            // simply enabled.
            UpdatePlaybackOptions();
        }

        /// <summary>
        /// OnPostSpacerBoxTextChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnPostSpacerBoxTextChanged(object sender, EventArgs e)
        {
            options.PostSpacer = postSpacerBox.Text;
        }

        /// <summary>
        /// OnPostsPerPageNumericUpDownValueChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnPostsPerPageNumericUpDownValueChanged(object sender, EventArgs e)
        {
            options.PostsPerPage = (int)postsPerPageNumericUpDown.Value;
        }

        /// <summary>
        /// OnPreviewBeforeTakeCheckBoxCheckedChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnPreviewBeforeTakeCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            options.PreviewBeforeTake = previewBeforeTakeCheckbox.Checked;
        }

        /// <summary>
        /// OnSceneComboBoxSelectedIndexChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnSceneComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            var item = (Scene)sceneComboBox.SelectedItem;

            SelectScene(item);
        }

        /// <summary>
        /// OnSceneComboBoxValidated event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnSceneComboBoxValidated(object sender, EventArgs e)
        {
            var sceneId = sceneComboBox.Text;

            // Validated fires on every loss of focus. Returning early when nothing changed avoids
            // calling SelectScene, which would rebuild the action lists and could reset the chosen
            // actions. A Lyric device takes its scene from the scene id box; Mono validates this
            // hidden list too.
            if (options.Device is LyricDevice || sceneId.Equals(options.SceneId))
            {
                return;
            }

            // Try to find the string manually
            var sceneItem = sceneComboBox.Items.Cast<Scene>().FirstOrDefault(x => x.Name.Equals(sceneId));

            SelectScene(sceneItem);
            options.SceneId = sceneId;
        }

        /// <summary>
        /// OnSceneIdBoxValidated event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnSceneIdBoxValidated(object sender, EventArgs e)
        {
            // Normalises a Lyric scene id: the ".lyr" extension is removed in any letter case and
            // surrounding spaces are trimmed. Example: " 0042.LYR " becomes "0042".
            var sceneId = sceneIdBox.Text.ReplaceAllIgnoreCase(LyricFileExtension, string.Empty).Trim();

            // Leading zeros are stripped only when the id is all digits. Example: "0042" becomes
            // "42", while "0042a" stays unchanged. An id made only of zeros, such as "000",
            // becomes an empty string.
            if (Regex.IsMatch(sceneId, LyricSceneIdTrimPattern)) //is match with a number
            {
                sceneId = sceneId.TrimStart('0');
            }

            // The normalised id is written back to the box so that the operator sees the value
            // that is actually stored.
            options.SceneId = sceneIdBox.Text = sceneId;
        }

        /// <summary>
        /// OnScenePropertyComboBoxFormat event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnScenePropertyComboBoxFormat(object sender, ListControlConvertEventArgs e)
        {
            // This is shared by the scene, action and crawl-text combo boxes. Their items are all
            // SceneObjectBase, including the placeholder stop action.
            var scenePropertyItem = (SceneObjectBase)e.ListItem;
            e.Value = scenePropertyItem.Name;
        }

        /// <summary>
        /// OnSceneTypeRadioChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnSceneTypeRadioChanged(object sender, EventArgs e)
        {
            sceneType = crawlRadioButton.Checked ? SceneType.Crawl : SceneType.Page;

            UpdateDevicePanel();

            if (raiseEvent)
            {
                // The scene type is sent as the sender, to match the cast in OnSceneTypeChanged.
                SceneTypeChangedEvent.Invoke(sceneType, EventArgs.Empty);
            }
        }

        /// <summary>
        /// OnSecondsPerPageNumericUpDownValueChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnSecondsPerPageNumericUpDownValueChanged(object sender, EventArgs e)
        {
            options.SecondsPerPage = (int)secondsPerPageNumericUpDown.Value;
            // The time-on-air popup takes the page duration as its default, so it has to follow
            // every change to the value.
            timeOnAirPopupControl.UpdateDefault(options.SecondsPerPage);

            // This handler is unhooked while the mirrored value is written. Otherwise the two
            // seconds controls would call each other's ValueChanged handlers back and forth. Both
            // controls edit the same options.SecondsPerPage.
            secondsPerPostNumeric.ValueChanged -= OnSecondsPerPostNumericValueChanged;
            secondsPerPostNumeric.Value = options.SecondsPerPage;
            secondsPerPostNumeric.ValueChanged += OnSecondsPerPostNumericValueChanged;
        }

        /// <summary>
        /// OnSecondsPerPostNumericValueChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnSecondsPerPostNumericValueChanged(object sender, EventArgs e)
        {
            // This is the reverse direction of the mirroring in
            // OnSecondsPerPageNumericUpDownValueChanged. The other handler is unhooked here for
            // the same reason.
            options.SecondsPerPage = (int)secondsPerPostNumeric.Value;

            // Disable the SecondsPerPageValueChanged event
            secondsPerPageNumericUpDown.ValueChanged -= OnSecondsPerPageNumericUpDownValueChanged;
            secondsPerPageNumericUpDown.Value = options.SecondsPerPage;

            // Enable the SecondsPerPageValueChanged event
            secondsPerPageNumericUpDown.ValueChanged += OnSecondsPerPageNumericUpDownValueChanged;
        }

        /// <summary>
        /// OnStopActionComboBoxSelectedIndexChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnStopActionComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(stopActionComboBox.SelectedItem is ButtonObject item))
            {
                return;
            }

            // The placeholder stop action has no Text, and it is stored as an empty StopAction.
            // Elsewhere, an empty StopAction means the scene itself is stopped.
            options.StopAction = string.IsNullOrEmpty(item.Text) ? string.Empty : item.Name;
        }

        /// <summary>
        /// OnStopActionComboBoxValidated event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnStopActionComboBoxValidated(object sender, EventArgs e)
        {
            // If the placeholder's display text is typed or left in the box, it maps back to the
            // empty StopAction (compared ignoring case). That way the label is never saved as a
            // button name.
            options.StopAction = stopActionComboBox.Text.EqualsIgnoreCase(Resources.StopSceneActionText) ? string.Empty : stopActionComboBox.Text;
        }

        /// <summary>
        /// OnTabComboBoxFormat event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="ListControlConvertEventArgs"/> associated with event.</param>
        private void OnTabComboBoxFormat(object sender, ListControlConvertEventArgs e)
        {
            var item = e.ListItem as UserTab;

            if (item == null)
            {
                return;
            }

            // Tabs are listed and saved by username, so NextTabName is later found by username.
            e.Value = item.GeneralOptions.Username;
        }

        /// <summary>
        /// OnTabComboBoxSelectedIndexChanged event handler.
        /// </summary>
        /// <param name="sender">Object containing the event data.</param>
        /// <param name="e"><see cref="EventArgs"/> associated with event.</param>
        private void OnTabComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            var item = tabComboBox.SelectedItem as UserTab;
            if (item == null)
            {
                return;
            }

            options.NextTabName = item.GeneralOptions.Username;
        }

        /// <summary>
        /// Populates the Devices combobox.
        /// </summary>
        private void PopulateDevices()
        {
            deviceComboBox.Items.Clear();
            // If no devices are registered, a placeholder null device is listed. The combo box
            // then never stays empty, and index 0 is always valid for SelectDevice.
            if (DeviceManager.Instance.Devices.Count == 0)
            {
                deviceComboBox.Items.Add(TabDeviceManager.NullDevice);
                return;
            }

            foreach (var device in DeviceManager.Instance.Devices)
            {
                deviceComboBox.Items.Add(device);
            }
        }

        /// <summary>
        /// Populates the scene object comboboxes.
        /// </summary>
        /// <param name="scene">Currently selected scene.</param>
        private void PopulateSceneProperties(Scene scene)
        {
            playActionComboBox.Items.Clear();
            stopActionComboBox.Items.Clear();

            playActionComboBox.Text = stopActionComboBox.Text = string.Empty;

            // The placeholder is always added first, ahead of the scene's own buttons. Play
            // actions get no such entry.
            stopActionComboBox.Items.Add(stopSceneAction);

            // An empty StopAction means "stop the scene", so the placeholder is preselected.
            // SelectActions can then replace it with a saved button.
            if (string.IsNullOrEmpty(options.StopAction))
            {
                stopActionComboBox.SelectedItem = stopSceneAction;
            }

            var items = scene.ControlPanel.ObjectsRecursive.OfType<ButtonObject>().ToList();
            foreach (var item in items)
            {
                playActionComboBox.Items.Add(item);
                stopActionComboBox.Items.Add(item);
            }

            crawlTextComboBox.Items.Clear();

            var textItems = scene.ControlPanel.ObjectsRecursive.OfType<TextBoxObject>().ToList();
            foreach (var item in textItems)
            {
                crawlTextComboBox.Items.Add(item);
            }
        }

        /// <summary>
        /// Populates the scenes combobox.
        /// </summary>
        /// <param name="scenes">Scenes loaded from the device.</param>
        private void PopulateScenes(System.Collections.Generic.IList<Scene> scenes)
        {
            // An empty scene list leaves the previous items in the combo box. The saved SceneId is
            // shown as text only while the device is connected.
            if (scenes.Count == 0)
            {
                if (options.Device.Connected)
                {
                    sceneComboBox.Text = options.SceneId;
                }

                return;
            }

            sceneComboBox.Items.Clear();

            foreach (var scene in scenes)
            {
                // Null entries in the device's scene list are skipped so that the Cast<Scene>
                // lookups never see a null.
                if (scene == null)
                {
                    continue;
                }
                sceneComboBox.Items.Add(scene);
            }

            SelectScene();
        }

        /// <summary>
        /// Populates the tab combobox.
        /// </summary>
        private void PopulateTabs()
        {
            tabComboBox.Items.Clear();
            // After clearing the items populate the cleared has comboBoxes with data again
            foreach (var userTab in applicationController.UserTabManager.Tabs.Where(i => !i.Equals(tab)))
            {
                // Populate output tab combo box
                tabComboBox.Items.Add(userTab);
            }
        }

        /// <summary>
        /// Selects the action.
        /// </summary>
        private void SelectActions()
        {
            // A disconnected device has no loaded buttons to match against, so the saved actions
            // are not shown.
            if (!options.Device.Connected)
            {
                return;
            }
            // Select play action
            var playItem = playActionComboBox.Items.Cast<ButtonObject>().FirstOrDefault(e => e.Name.Equals(options.PlayAction));

            // Text always populated
            if (playItem == null)
            {
                playActionComboBox.Text = options.PlayAction;
            }
            else
            {
                playActionComboBox.SelectedItem = playItem;
            }

            // Select stop action
            if (string.IsNullOrEmpty(options.StopAction))
            {
                stopActionComboBox.SelectedItem = stopSceneAction;
                return;
            }

            var stopItem = stopActionComboBox.Items.Cast<ButtonObject>().FirstOrDefault(e => e.Name.Equals(options.StopAction));

            if (stopItem == null)
            {
                stopActionComboBox.Text = options.StopAction;
            }
            else
            {
                stopActionComboBox.SelectedItem = stopItem;
            }
        }
        private void SelectCrawlTextBox()
        {
            // Selects nothing when the saved crawl text box no longer exists in the scene.
            crawlTextComboBox.SelectedItem = crawlTextComboBox.Items.Cast<TextBoxObject>().
                FirstOrDefault(e => e.Name.Equals(options.CrawlTextBox));
        }

        /// <summary>
        /// Selects the device.
        /// </summary>
        private void SelectDevice()
        {
            // Nothing can be selected in an empty list. The first selection relies on the
            // controller's device for this tab.
            if (deviceComboBox.Items.Count == 0)
            {
                return;
            }

            // Depends on tab, which UpdateControls sets from the current tab before this is
            // called.
            var device = applicationController.TabController.DeviceManager.Get(tab);
            SelectDevice(device);
        }

        /// <summary>
        /// Selects the device.
        /// </summary>
        /// <param name="device">Device to select.</param>
        private void SelectDevice(Device device)
        {
            // A missing or unknown device falls back to the first entry. When no devices exist,
            // that entry is the null device added by PopulateDevices.
            if (device == null || !deviceComboBox.Items.Contains(device))
            {
                deviceComboBox.SelectedIndex = 0;
                return;
            }

            deviceComboBox.SelectedItem = device;
        }

        /// <summary>
        /// Selects the next tab.
        /// </summary>
        private void SelectNextTab()
        {
            // A null result from FindTab leaves no tab selected.
            tabComboBox.SelectedItem = applicationController.UserTabManager.FindTab(options.NextTabName);
        }

        /// <summary>
        /// Selects the scene.
        /// </summary>
        private void SelectScene()
        {
            var item = sceneComboBox.Items.Cast<Scene>().FirstOrDefault(e => e.Name.Equals(options.SceneId));

            if (item == null)
            {
                sceneComboBox.Text = options.SceneId;
            }
            else
            {
                sceneComboBox.SelectedItem = item;
            }
        }

        /// <summary>
        /// Selects the scene.
        /// </summary>
        /// <param name="item">Scene object.</param>
        private void SelectScene(Scene item)
        {
            // A null scene, for example typed text that matches no scene in the list, clears the
            // stored SceneId.
            if (item == null)
            {
                options.SceneId = string.Empty;
                return;
            }

            // Play and stop actions belong to a scene. They are cleared only when a different
            // scene is chosen, so reselecting the same scene keeps them.
            if (!options.SceneId.Equals(item.Name))
            {
                options.PlayAction = options.StopAction = string.Empty;
            }

            options.SceneId = item.Name;

            PopulateSceneProperties(item);
            SelectActions();
        }

        /// <summary>
        /// Sets <see cref="Control"/> index relative to another index.
        /// </summary>
        /// <param name="control"><see cref="Control"/>to be set.</param>
        /// <param name="index"><see cref="Control"/> index to be set to.</param>
        private void SetChildIndex(Control control, int index) 
        {
            if (!Controls.Contains(control))
            {
                return;
            }

            Controls.SetChildIndex(control, index);
        }

        /// <summary>
        /// Loads the devices
        /// </summary>
        private void SetDeviceObjects()
        {
            switch (options.Device)
            {
                // ChannelBox scenes come from the device. Other devices use the free-text scene
                // id, directory and crawl object boxes.
                case ChannelBoxDevice _:
                    ClearChannelBoxObjects();
                    // Clearing the combo boxes first removes items left over from the previous
                    // device's scenes.
                    PopulateScenes((options.Device as ChannelBoxDevice).Scenes.ToList());
                    SelectActions();
                    SelectCrawlTextBox();
                    break;

                default:
                    sceneIdBox.Text = options.SceneId;
                    dirTextBox.Text = options.MessageDirectory;
                    crawlObjectBox.Text = options.CrawlTextBox;
                    break;
            }
        }

        /// <summary>
        /// Updates the controls with the options.
        /// </summary>
        private void UpdateControls()
        {
            // The current tab has to be read before PopulateTabs, which leaves this tab out of the
            // list of hand-over targets.
            tab = applicationController.MainController.GetCurrentTab();

            PopulateTabs();
            PopulateDevices();

            SelectDevice();
            SelectNextTab();

            frameBufferComboBox.SelectedItem = options.FrameBuffer;
            advanceComboBox.SelectedItem = options.AdvanceType;

            playbackControlCheckBox.Checked = options.PlaybackEnabled;

            deletePostCheckBox.Checked = options.DeleteAfterAir;
            blacklistPostsCheckBox.Checked = options.BlacklistAfterAir;
            followPlayingItem.Checked = options.FollowItems;
            followPlaybackOnlyCheckBox.Checked = options.FollowPlaybackOnly;
            executeMacroCheckBox.Checked = options.ExecuteMacro;
            previewBeforeTakeCheckbox.Checked = options.PreviewBeforeTake;
            loopPlayback.Checked = options.LoopPlayback;
            otherTabPlaybackCheckBox.Checked = options.StartPlaybackForOtherTab;
            forceStopCheckbox.Checked = options.ForceStop;

            autoMovePostsCheckBox.Checked = options.AutoMovePlayed;

            // A stored count outside the control's range would make NumericUpDown throw, so 5 is
            // used in its place. The designer sets the Minimum to 1.
            autoMoveAiredCounterNumericUpDown.Value = (decimal)options.AutoMovePlayedCount < autoMoveAiredCounterNumericUpDown.Minimum ||
                                                      (decimal)options.AutoMovePlayedCount > autoMoveAiredCounterNumericUpDown.Maximum
                ? 5
                : options.AutoMovePlayedCount;

            postsPerPageNumericUpDown.Value = options.PostsPerPage;
            secondsPerPageNumericUpDown.Value = options.SecondsPerPage;
            secondsPerPostNumeric.Value = options.SecondsPerPage;
            postSpacerBox.Text = options.PostSpacer;

            timeOnAirPopupControl.Options = options;

            // Device objects are loaded before the panels are updated. The Lyric branch of
            // UpdateDevicePanel reads back the texts that SetDeviceObjects fills in.
            SetDeviceObjects();
            UpdateDevicePanel();

            // Applies the stored scene type to the radio buttons without raising
            // SceneTypeChangedEvent back out.
            OnSceneTypeChanged(sceneType, EventArgs.Empty);
        }

        /// <summary>
        /// Updates the device panel.
        /// </summary>
        private void UpdateDevicePanel()
        {
            if (options.Device == null)
            {
                return;
            }

            switch (options.Device)
            {
                // The ChannelBox device and the null device fall through to the same panel layout.
                case ChannelBoxDevice _:

                case NullDevice _:
                    channelBoxPanel.Visible = true;

                    lyricPanel.Visible = false;
                    lyricOptionsPanel.Visible = false;
                    break;

                case LyricDevice device:

                    // The frame-buffer choice is shown only when the Lyric device reports more
                    // than one buffer.
                    frameBufferLabel.Visible = frameBufferComboBox.Visible = device.AvailableFrameBuffers > 1;
                    lyricOptionsPanel.Visible = sceneType == SceneType.Page;
                    channelBoxPanel.Visible = false;

                    lyricPanel.Visible = true;

                    // Update the options because they will never be updated
                    options.SceneId = sceneIdBox.Text;
                    options.CrawlTextBox = crawlObjectBox.Text;
                    dirTextBox.Text = options.MessageDirectory;

                    break;
            }

            UpdateSceneControls(sceneType);
            // Applied after every panel visibility change, to keep the docked order fixed.
            EnsureOrder();
        }

        /// <summary>
        /// Updates all playback options controls with the options.
        /// </summary>
        private void UpdatePlaybackOptions()
        {
            // With playback disabled, every after-air option is greyed out. The checked state is
            // left as it is, so re-enabling playback restores the last choices.
            if (!options.PlaybackEnabled)
            {
                otherTabPlaybackCheckBox.Enabled = false;
                deletePostCheckBox.Enabled = false;
                blacklistPostsCheckBox.Enabled = false;
                loopPlayback.Enabled = false;
                tabComboBox.Enabled = false;
                forceStopCheckbox.Enabled = false;
                autoMovePostsCheckBox.Enabled = false;
                timesLabel.Enabled = false;
                autoMoveAiredCounterNumericUpDown.Enabled = false;
                return;
            }

            var loop = options.LoopPlayback;
            var autoAired = options.AutoMovePlayed;
            var deleteAfterAir = options.DeleteAfterAir;
            var blacklistPosts = options.BlacklistAfterAir;
            var nextTab = options.StartPlaybackForOtherTab;
            var noConflicts = !loop && !autoAired && !deleteAfterAir && !nextTab && !blacklistPosts;

            // Posts can be handled in one of two ways after airing, and the two ways exclude each
            // other. The keep-and-reuse way is loop playback or auto-move. The consume way is
            // delete, blacklist or handing playback to another tab. A box stays enabled while
            // nothing is checked (noConflicts), or while every checked option belongs to its own
            // way. Example: with delete checked, loop and auto-move are disabled, and delete and
            // other-tab stay enabled. Only loop is kept out of the other-tab box.
            loopPlayback.Enabled = noConflicts || (((loop
                                                     || autoAired) && !(deleteAfterAir || blacklistPosts || nextTab)));
            // Delete and blacklist exclude each other as well. Once one of them is checked, the
            // other is disabled, even though both belong to the consume way.
            deletePostCheckBox.Enabled = noConflicts || (deleteAfterAir || nextTab) && !(loop || blacklistPosts || autoAired);
            blacklistPostsCheckBox.Enabled = noConflicts || (blacklistPosts || nextTab) && !(loop || deleteAfterAir || autoAired);
            // Other-tab playback can be combined with delete, blacklist or auto-move, but never
            // with looping.
            otherTabPlaybackCheckBox.Enabled = noConflicts || (deleteAfterAir || blacklistPosts || autoAired || nextTab) && !loop;
            tabComboBox.Enabled = nextTab;
            forceStopCheckbox.Enabled = nextTab;
            // Turning off other-tab playback clears the force-stop tick on screen. The value in
            // options.ForceStop is not changed here, so it can come back when other-tab playback
            // is re-enabled.
            forceStopCheckbox.Checked = nextTab && options.ForceStop;
            // Auto-move cannot be combined with delete or blacklist, because those remove the post
            // after it airs.
            autoMovePostsCheckBox.Enabled = noConflicts || (loop ||
                                                            autoAired || nextTab) && !deleteAfterAir && !blacklistPosts;
            timesLabel.Enabled = autoMovePostsCheckBox.Enabled;
            autoMoveAiredCounterNumericUpDown.Enabled = autoAired;
        }

        /// <summary>
        /// Updates the controls to suit the current scene type.
        /// </summary>
        /// <param name="type">Type of scene selected.</param>
        private void UpdateSceneControls(SceneType type)
        {
            var isCrawl = type == SceneType.Crawl;
            // Despite its name, this flag is true for a Lyric device in crawl mode. It shows the
            // post spacer and seconds-per-post panel.
            var isLyricPage = isCrawl && options.Device is LyricDevice;
            var isChannelboxCrawl = isCrawl && options.Device is ChannelBoxDevice;

            crawlPlaybackPanel.Visible = false;
            lyricBottomPanel.Visible = isCrawl;
            crawlPagePlaybackPanel.Visible = isLyricPage;
            // The page timing panel is hidden only for crawl mode on Lyric or ChannelBox devices.
            // It is shown for the null device in either mode.
            pagePlaybackPanel.Visible = !isLyricPage && !isChannelboxCrawl;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the editor is visible.
        /// </summary>
        bool IOptionsEditor.Visible
        {
            get => Visible;
            set => Visible = value;
        }
    }
}
