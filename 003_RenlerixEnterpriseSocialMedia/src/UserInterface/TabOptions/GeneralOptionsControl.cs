/*
 * Edits a GeneralOptions object through a Windows Forms options page. Each control's change
 * handler writes straight into the current options instance, and UpdateControls copies a newly
 * assigned instance back into the controls. The username box strips characters that are invalid in
 * file names or paths as the user types. On leaving, the username box and folder picker are
 * checked against existing tabs through the injected ApplicationController, which may prompt and
 * delete a matching tab's files. InjectController must run before that validation unless NewTab is
 * set, because those checks dereference the controller without a null test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers;
using System.IO;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    public partial class GeneralOptionsControl : UserControl, IControlledOptionsEditor, IOptionsEditor
    {
        /// <summary>
        /// Built once in the constructor as the union of invalid file-name and invalid path
        /// characters; OnNameTextBoxTextChanged removes any of them from the username.
        /// </summary>
        private readonly IList<char> illegalChars;
        /// <summary>
        /// Balloon tip shown over the name box after characters are removed; it is hidden again on
        /// every text change and when validation starts.
        /// </summary>
        private readonly ToolTip tip;

        /// <summary>
        /// Set only by InjectController; supplies tab lookup, file deletion, the open tab list and
        /// default working directories.
        /// </summary>
        private ApplicationController applicationController;
        /// <summary>
        /// Written only by UpdateControls, together with originalUsername, so an unchanged name and
        /// folder pair passes CheckTabInfoAgainst without any prompt.
        /// </summary>
        private string originalLocation = string.Empty;
        private string originalUsername = string.Empty;
        /// <summary>
        /// The live instance being edited; handlers mutate it in place, so the Options getter
        /// returns current state rather than a snapshot.
        /// </summary>
        private GeneralOptions options;

        public GeneralOptionsControl()
        {
            // Created before the designer setup so options is non-null whenever any control
            // handler runs.
            options = new GeneralOptions();

            InitializeComponent();
            Font = ApplicationFont.Font;

            // The enum values themselves are added as items, so SelectedItem can be cast straight
            // back to OwnerDisplayType and UpdateControls can select an item by its enum value.
            foreach (object next in Enum.GetValues(typeof(OwnerDisplayType)))
            {
                ownerDisplayTypeBox.Items.Add(next);
            }

            directToAirCheckbox.InitHelpButton(Resources.DirectToAirHelpTitle, Resources.DirectToAirHelpText);

            // NewTab true skips the duplicate-tab lookup; AutoRename true lets a validated
            // username regenerate the working directory.
            NewTab = AutoRename = false;
            illegalChars = Path.GetInvalidFileNameChars().Union(Path.GetInvalidPathChars()).ToList();

            // AutoPopDelay of 8000 ms keeps the balloon up for eight seconds unless a later text
            // change or validation hides it.
            tip = new ToolTip
            {
                ToolTipTitle = Resources.InvalidCharactersToolTipTitle,
                UseFading = true,
                UseAnimation = true,
                IsBalloon = true,
                ShowAlways = true,
                AutoPopDelay = 8000,
                InitialDelay = 200,
                ReshowDelay = 200,
                ToolTipIcon = ToolTipIcon.Info
            };
        }

        public bool AutoRename { get; set; }

        public string FolderLocation
        {
            // Write-only; keeps the picker and options.WorkingDirectory equal but leaves
            // originalLocation untouched.
            set { options.WorkingDirectory = folderPickerControl1.FolderName = value; }
        }

        public bool NewTab { get; set; }

        public string Username
        {
            // Sets the box text first, which runs the illegal-character filter; options receives
            // the value as passed, with no validation here.
            set { options.Username = nameTextBox.Text = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IOptions Options
        {
            get { return options; }
            set
            {
                // Any value that is not a GeneralOptions, including null, is ignored and the
                // current instance and controls stay as they are.
                if (value is GeneralOptions)
                {
                    // The reference is stored, so later edits through the controls change the
                    // caller's object.
                    options = value as GeneralOptions;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to Control.Visible.
        /// </summary>
        bool IOptionsEditor.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        public void InjectController(ApplicationController controller)
        {
            applicationController = controller;
        }

        /// <summary>
        ///     This method is used just to set the UserInterfaceControl to a clear state
        /// </summary>
        public void PrepareForDefaultOptions()
        {
            // Each chained assignment below sets options first and then the control, so the
            // control's handler writes back the same value. Every number lies inside its control's
            // range: 60 in 30 to 600, 25 from a minimum of 1, and 500 in 1 to 2000.
            options = new GeneralOptions();
            intervalCheckBox.Checked = options.AutoRefresh = false;
            intervalNumericUpDown.Value = options.RefreshTime = 60;
            tweetCountNumericUpDown.Value = options.NumberPosts = 25;
            numberOfListsNumericUpDown.Value = options.NumberOfFbStatusesToDownload = 10;
            latestPostNumeric.Value = options.KeepLatestPosts = 500;
            options.OwnerDisplayType = OwnerDisplayType.Username;
            ownerDisplayTypeBox.SelectedItem = OwnerDisplayType.Username;
            postTimeBox.Checked = options.ShowPostTimeInstead = false;
            postImagesOnlyCheckBox.Checked = options.PostImagesOnly = false;
            hidePostImageCheckbox.Checked = options.HidePostImage = false;
            restoreLinksCheckbox.Checked = options.RestoreUrlsInInput = false;
            showCharacterCountCheckBox.Checked = options.ShowCharacterCount = false;
            showPostLocationCheckBox.Checked = options.ShowPostLocation = true;
            downloadVideosCheckBox.Checked = options.DownloadVideos = false;
            showAiredCountCheckBox.Checked = options.ShowPlayCount = false;
            directToAirCheckbox.Checked = options.DirectToAir = false;
            removeLinksCheckBox.Checked = options.RemoveUrlsInOutput = false;
            directToAirAutoRefreshCheckbox.Checked = options.DirectToAirAutoRefresh = false;
            autoRefreshMinPostCountUpDown.Value = options.DirectToAirAutoRefreshMinimumPostCount = 10;
            // OutputThrottle has no control on this page and is set only here.
            options.OutputThrottle = 1000;
            label1.Visible = false;
            showRefreshCheckbox.Checked = options.ShowRefreshOnToolbar = false;
        }

        /// <summary>
        /// Returns true when saving may proceed. A new tab always proceeds. An existing tab with
        /// the same name and folder triggers a Yes/No prompt: No returns false, and Yes deletes
        /// that tab's files before returning true.
        /// </summary>
        private bool CheckTabAndPromptIfNecessary(string username, string workingDir)
        {
            if (NewTab)
            {
                return true;
            }

            UserTab tab = applicationController.FileIo.FindTab(username, workingDir);

            if (tab == null)
            {
                return true;
            }

            if (MessageBoxFactory.Show(Resources.TabWithSameNameFoundMessage,
                               Resources.TabWithSameNameFoundTitle,
                               MessageBoxButtons.YesNo,
                               MessageBoxIcon.Asterisk) != DialogResult.Yes)
            {
                return false;
            }

            applicationController.FileIo.DeleteFilesFor(tab);

            return true;
        }

        private bool CheckTabInfoAgainst(string username, string workingDir)
        {
            // Case-insensitive on both parts, so "News" against an original "news" in the same
            // folder counts as unchanged.
            return originalUsername.EqualsIgnoreCase(username) && originalLocation.EqualsIgnoreCase(workingDir);
        }

        private void OnAutoRefreshMinPostCountUpDownValueChanged(object sender, EventArgs e)
        {
            options.DirectToAirAutoRefreshMinimumPostCount = (int)autoRefreshMinPostCountUpDown.Value;
        }

        private void OnDirectToAirAutoRefreshCheckboxCheckedChanged(object sender, EventArgs e)
        {
            // Direct-to-air auto refresh and interval refresh exclude each other. Turning this on
            // disables the interval checkbox and seconds label but does not clear the interval
            // checkbox.
            bool shouldEnable = directToAirAutoRefreshCheckbox.Checked;
            options.DirectToAirAutoRefresh = shouldEnable;
            autoRefreshMinPostCountUpDown.Enabled = shouldEnable;
            intervalCheckBox.Enabled = !shouldEnable;
            secondsLabel.Enabled = !shouldEnable;
        }

        private void OnDirectToAirCheckboxCheckBoxChecked(object sender, EventArgs e)
        {
            bool shouldEnable = directToAirCheckbox.Checked;
            options.DirectToAir = shouldEnable;

            // The auto-refresh checkbox is usable only when direct-to-air is on and interval
            // refresh is off, which mirrors the rule in OnIntervalCheckBoxCheckedChanged.
            postsLabelAutoRefresh.Enabled = directToAirAutoRefreshCheckbox.Enabled = shouldEnable && !options.AutoRefresh;

            if (!shouldEnable)
            {
                // Clearing it fires its own handler, which sets DirectToAirAutoRefresh to false
                // and re-enables the interval controls.
                directToAirAutoRefreshCheckbox.Checked = false;
            }
        }

        private void OnFolderPickerControl1Validating(object sender, CancelEventArgs e)
        {
            // The trimmed path is written back into the picker so the user sees the value that is
            // stored.
            string folderName = folderPickerControl1.FolderName = folderPickerControl1.FolderName.Trim();

            if (CheckTabInfoAgainst(options.Username, folderName))
            {
                options.WorkingDirectory = folderName;
                return;
            }

            if (!CheckTabAndPromptIfNecessary(options.Username, folderName))
            {
                // Cancelling Validating keeps focus on the picker, so the user must choose another
                // folder or accept the prompt.
                e.Cancel = true;

                return;
            }

            if (!options.WorkingDirectory.EqualsIgnoreCase(folderName))
            {
                // Choosing a folder different from the stored one turns off AutoRename, so a later
                // username change will not overwrite that folder.
                AutoRename = false;
            }

            options.WorkingDirectory = folderName;
        }

        private void OnHidePostImageCheckboxCheckedChanged(object sender, EventArgs e)
        {
            options.HidePostImage = hidePostImageCheckbox.Checked;
        }

        private void OnIntervalCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            bool shouldEnable = intervalCheckBox.Checked;
            // Also enables the seconds box only while interval refresh is on.
            options.AutoRefresh = intervalNumericUpDown.Enabled = shouldEnable;
            postsLabelAutoRefresh.Enabled = directToAirAutoRefreshCheckbox.Enabled = options.DirectToAir && !shouldEnable;
        }

        private void OnIntervalNumericUpDownValueChanged(object sender, EventArgs e)
        {
            options.RefreshTime = (int)intervalNumericUpDown.Value;
        }

        private void OnLatestPostNumericValueChanged(object sender, EventArgs e)
        {
            int val = (int)latestPostNumeric.Value;
            // Flags a refresh only on a real change. While UpdateControls loads a value, options
            // already holds it, so loading never sets NeedsRefreshing.
            if (val != options.KeepLatestPosts)
            {
                options.KeepLatestPosts = val;
                TabOptionsEditorFormController.NeedsRefreshing = true;
            }
        }

        private void OnNameTextBoxTextChanged(object sender, EventArgs e)
        {
            string name = nameTextBox.Text;
            bool showWarning = false;

            int selectionStart = nameTextBox.SelectionStart;

            // Where enumerates the original string, so reassigning name does not disturb the loop.
            // Replace removes every copy of a character, so a repeated illegal character is only
            // removed again as a no-op.
            foreach (char c in name.Where(nextChar => illegalChars.Contains(nextChar)))
            {
                name = name.Replace(c.ToString(), string.Empty);
                showWarning = true;
            }

            // Hiding before the early return clears a previous warning once the text is clean.
            tip.Hide(nameTextBox);

            if (!showWarning)
            {
                return;
            }

            // Setting Text re-enters this handler, finds nothing to remove and hides the tip,
            // which is why Show comes after this line. For example, typing '/' into "abc" after
            // "ab" gives "ab/c" with the caret at 3, which becomes "abc" with the caret at 2. The
            // caret moves back exactly one place however many characters were removed.
            nameTextBox.Text = name;
            nameTextBox.SelectionStart = selectionStart == 0 ? selectionStart : selectionStart - 1;

            // Anchored 25 pixels from the box's right edge and 75 pixels above it.
            tip.Show(Resources.InvalidCharactersToolTipMessage, nameTextBox, nameTextBox.Width - 25, -75);
        }

        private void OnNameTextBoxValidated(object sender, EventArgs e)
        {
            // Validated runs only when Validating was not cancelled, so the red error label clears
            // only for an accepted name.
            label1.Visible = false;
        }

        private void OnNameTextBoxValidating(object sender, CancelEventArgs e)
        {
            tip.Hide(nameTextBox);
            // The username reaches options only here, after trimming and validation, and never
            // while typing.
            nameTextBox.Text = nameTextBox.Text.Trim();
            if (!ValidateUsername())
            {
                e.Cancel = true;
                return;
            }

            options.Username = nameTextBox.Text;

            if (AutoRename)
            {
                // Goes through FolderLocation, so the picker shows the generated folder too;
                // originalLocation is not updated.
                FolderLocation = applicationController.FileIo.GetDefaultWorkingDirectory(options.Username, false);
            }
        }

        private void OnNumberOfListsNumericUpDownValueChanged(object sender, EventArgs e)
        {
            int listValue = (int)numberOfListsNumericUpDown.Value;

            // Same change-only rule as OnLatestPostNumericValueChanged.
            if (listValue != options.NumberOfFbStatusesToDownload)
            {
                options.NumberOfFbStatusesToDownload = listValue;
                TabOptionsEditorFormController.NeedsRefreshing = true;
            }
        }

        private void OnOwnerDisplayTypeSelectedChanged(object sender, EventArgs e)
        {
            options.OwnerDisplayType = (OwnerDisplayType)ownerDisplayTypeBox.SelectedItem;
        }

        private void OnPostCountNumericUpDownValueChanged(object sender, EventArgs e)
        {
            options.NumberPosts = (int)tweetCountNumericUpDown.Value;
        }

        private void OnPostTimeBoxCheckedChanged(object sender, EventArgs e)
        {
            options.ShowPostTimeInstead = postTimeBox.Checked;
        }

        private void OnRemoveLinksCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Restoring links is offered only while removal is on; clearing removal also clears
            // the restore box, whose handler sets RestoreUrlsInInput to false.
            bool shouldEnable = removeLinksCheckBox.Checked;
            options.RemoveUrlsInOutput = shouldEnable;

            restoreLinksCheckbox.Enabled = shouldEnable;

            if (!shouldEnable)
            {
                restoreLinksCheckbox.Checked = false;
            }
        }

        private void OnRestoreUrlsCheckBoxChecked(object sender, EventArgs e)
        {
            options.RestoreUrlsInInput = restoreLinksCheckbox.Checked;
        }

        private void OnShowAiredCountCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            options.ShowPlayCount = showAiredCountCheckBox.Checked;
        }

        private void OnShowCharacterCountCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            options.ShowCharacterCount = showCharacterCountCheckBox.Checked;
        }

        private void OnShowRefreshCheckboxCheckedChanged(object sender, EventArgs e)
        {
            options.ShowRefreshOnToolbar = showRefreshCheckbox.Checked;
        }

        private void UpdateControls()
        {
            // Records the loaded name and folder as the originals used by CheckTabInfoAgainst.
            // Control changes below fire their handlers, which recompute the dependent enabled
            // states. Any NumericUpDown value outside its designer range, such as a RefreshTime of
            // 10 against a minimum of 30, makes the Value setter throw
            // ArgumentOutOfRangeException.
            originalUsername = nameTextBox.Text = options.Username;

            intervalCheckBox.Checked = options.AutoRefresh;
            originalLocation = folderPickerControl1.FolderName = options.WorkingDirectory;

            numberOfListsNumericUpDown.Value = options.NumberOfFbStatusesToDownload;
            intervalNumericUpDown.Value = options.RefreshTime;
            tweetCountNumericUpDown.Value = options.NumberPosts;

            restoreLinksCheckbox.Checked = options.RestoreUrlsInInput;
            hidePostImageCheckbox.Checked = options.HidePostImage;
            latestPostNumeric.Value = options.KeepLatestPosts;
            postTimeBox.Checked = options.ShowPostTimeInstead;
            postImagesOnlyCheckBox.Checked = options.PostImagesOnly;
            showCharacterCountCheckBox.Checked = options.ShowCharacterCount;
            showPostLocationCheckBox.Checked = options.ShowPostLocation;
            downloadVideosCheckBox.Checked = options.DownloadVideos;
            showAiredCountCheckBox.Checked = options.ShowPlayCount;
            removeLinksCheckBox.Checked = options.RemoveUrlsInOutput;
            directToAirCheckbox.Checked = options.DirectToAir;
            directToAirAutoRefreshCheckbox.Checked = options.DirectToAirAutoRefresh;
            autoRefreshMinPostCountUpDown.Value = options.DirectToAirAutoRefreshMinimumPostCount;
            ownerDisplayTypeBox.SelectedItem = options.OwnerDisplayType;
            label1.Visible = false;
            showRefreshCheckbox.Checked = options.ShowRefreshOnToolbar;
        }

        private bool ValidateUsername()
        {
            string newUsername = nameTextBox.Text;

            // The loaded name and folder pair is accepted before any other check.
            if (CheckTabInfoAgainst(newUsername, options.WorkingDirectory))
            {
                return true;
            }

            // Empty text shows the red label and blocks leaving the box.
            if (string.IsNullOrEmpty(newUsername))
            {
                label1.Visible = true;
                return false;
            }

            var tabs = applicationController.UserTabManager.Tabs;

            foreach (UserTab t in tabs)
            {
                // Another open tab already has this name, compared case-insensitively, and the
                // name is not the one originally loaded.
                if ((t.GeneralOptions.Username.EqualsIgnoreCase(newUsername)) && !originalUsername.EqualsIgnoreCase(newUsername))
                {
                    label1.Visible = true;
                    return false;
                }
            }

            // Only if the open tabs allow the name is the file-based duplicate check run, which
            // may prompt and delete files.
            return CheckTabAndPromptIfNecessary(newUsername, options.WorkingDirectory);
        }

        /// <summary>
        /// Like the other plain checkbox handlers, this copies the checked state straight into
        /// options and changes no other controls.
        /// </summary>
        private void postImagesOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            options.PostImagesOnly = postImagesOnlyCheckBox.Checked;
        }

        private void downloadVideosCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            options.DownloadVideos = downloadVideosCheckBox.Checked;
        }

        private void OnShowPostLocationCheckChanged(object sender, EventArgs e)
        {
            options.ShowPostLocation = showPostLocationCheckBox.Checked;
        }
    }
}
