namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    partial class PlaybackOptionsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaybackOptionsControl));
            this.pagePlaybackPanel = new System.Windows.Forms.Panel();
            this.labelWithPopupMenu1 = new MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls.LabelWithPopupMenu();
            this.secondsLabel = new System.Windows.Forms.Label();
            this.everyLabel = new System.Windows.Forms.Label();
            this.advanceComboBox = new System.Windows.Forms.ComboBox();
            this.postsPerPageNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.postsPerPageLabel = new System.Windows.Forms.Label();
            this.secondsPerPageLabel = new System.Windows.Forms.Label();
            this.secondsPerPageNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.crawlPlaybackPanel = new System.Windows.Forms.Panel();
            this.crawlTextComboBox = new System.Windows.Forms.ComboBox();
            this.crawlTextBoxLabel = new System.Windows.Forms.Label();
            this.stopActionComboBox = new System.Windows.Forms.ComboBox();
            this.stopActionLabel = new System.Windows.Forms.Label();
            this.playActionComboBox = new System.Windows.Forms.ComboBox();
            this.playActionLabel = new System.Windows.Forms.Label();
            this.sceneComboBox = new System.Windows.Forms.ComboBox();
            this.sceneLabel = new System.Windows.Forms.Label();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.blacklistPostsCheckBox = new System.Windows.Forms.CheckBox();
            this.followPlaybackOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.timesLabel = new System.Windows.Forms.Label();
            this.autoMoveAiredCounterNumericUpDown = new MivaTro.Enterprise.Infrastructure.UserInterface.ModifiedNumericUpDown(this.components);
            this.autoMovePostsCheckBox = new System.Windows.Forms.CheckBox();
            this.forceStopCheckbox = new MivaTro.Enterprise.Infrastructure.UserInterface.CheckBoxWithHelpButton();
            this.tabComboBox = new System.Windows.Forms.ComboBox();
            this.otherTabPlaybackCheckBox = new System.Windows.Forms.CheckBox();
            this.loopPlayback = new System.Windows.Forms.CheckBox();
            this.followPlayingItem = new System.Windows.Forms.CheckBox();
            this.edgeLabel2 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.deletePostCheckBox = new System.Windows.Forms.CheckBox();
            this.channelBoxPanel = new System.Windows.Forms.Panel();
            this.sceneOptionsPanel = new System.Windows.Forms.Panel();
            this.edgeLabel1 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.lyricPanel = new System.Windows.Forms.Panel();
            this.lyricBottomPanel = new System.Windows.Forms.Panel();
            this.crawlObjectBox = new System.Windows.Forms.TextBox();
            this.crawlLabel = new System.Windows.Forms.Label();
            this.lyricTopPanel = new System.Windows.Forms.Panel();
            this.frameBufferComboBox = new System.Windows.Forms.ComboBox();
            this.frameBufferLabel = new System.Windows.Forms.Label();
            this.dirTextBox = new System.Windows.Forms.TextBox();
            this.edgeLabel4 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.sceneIdBox = new System.Windows.Forms.TextBox();
            this.sceneIdLabel = new System.Windows.Forms.Label();
            this.messageDirLabel = new System.Windows.Forms.Label();
            this.sceneTypePanel = new System.Windows.Forms.Panel();
            this.edgeLabel5 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.pageRadioButton = new System.Windows.Forms.RadioButton();
            this.crawlRadioButton = new System.Windows.Forms.RadioButton();
            this.crawlPagePlaybackPanel = new System.Windows.Forms.Panel();
            this.postSpacerBox = new System.Windows.Forms.TextBox();
            this.postSpaceLabel = new System.Windows.Forms.Label();
            this.secondsPerCrawlLabel = new System.Windows.Forms.Label();
            this.secondsPerPostNumeric = new System.Windows.Forms.NumericUpDown();
            this.lyricOptionsPanel = new System.Windows.Forms.Panel();
            this.previewBeforeTakeCheckbox = new MivaTro.Enterprise.Infrastructure.UserInterface.CheckBoxWithHelpButton();
            this.executeMacroCheckBox = new MivaTro.Enterprise.Infrastructure.UserInterface.CheckBoxWithHelpButton();
            this.deviceTypeLabel = new System.Windows.Forms.Label();
            this.playbackControlCheckBox = new System.Windows.Forms.CheckBox();
            this.playbackPanel = new System.Windows.Forms.Panel();
            this.deviceManagerButton = new System.Windows.Forms.Button();
            this.deviceComboBox = new System.Windows.Forms.ComboBox();
            this.edgeLabel3 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.pagePlaybackPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.postsPerPageNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondsPerPageNumericUpDown)).BeginInit();
            this.crawlPlaybackPanel.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoMoveAiredCounterNumericUpDown)).BeginInit();
            this.channelBoxPanel.SuspendLayout();
            this.sceneOptionsPanel.SuspendLayout();
            this.lyricPanel.SuspendLayout();
            this.lyricBottomPanel.SuspendLayout();
            this.lyricTopPanel.SuspendLayout();
            this.sceneTypePanel.SuspendLayout();
            this.crawlPagePlaybackPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondsPerPostNumeric)).BeginInit();
            this.lyricOptionsPanel.SuspendLayout();
            this.playbackPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pagePlaybackPanel
            // 
            resources.ApplyResources(this.pagePlaybackPanel, "pagePlaybackPanel");
            this.pagePlaybackPanel.Controls.Add(this.labelWithPopupMenu1);
            this.pagePlaybackPanel.Controls.Add(this.secondsLabel);
            this.pagePlaybackPanel.Controls.Add(this.everyLabel);
            this.pagePlaybackPanel.Controls.Add(this.advanceComboBox);
            this.pagePlaybackPanel.Controls.Add(this.postsPerPageNumericUpDown);
            this.pagePlaybackPanel.Controls.Add(this.postsPerPageLabel);
            this.pagePlaybackPanel.Controls.Add(this.secondsPerPageLabel);
            this.pagePlaybackPanel.Controls.Add(this.secondsPerPageNumericUpDown);
            this.pagePlaybackPanel.Name = "pagePlaybackPanel";
            // 
            // labelWithPopupMenu1
            // 
            resources.ApplyResources(this.labelWithPopupMenu1, "labelWithPopupMenu1");
            this.labelWithPopupMenu1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelWithPopupMenu1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.clock_run;
            this.labelWithPopupMenu1.Name = "labelWithPopupMenu1";
            // 
            // secondsLabel
            // 
            resources.ApplyResources(this.secondsLabel, "secondsLabel");
            this.secondsLabel.Name = "secondsLabel";
            // 
            // everyLabel
            // 
            resources.ApplyResources(this.everyLabel, "everyLabel");
            this.everyLabel.Name = "everyLabel";
            // 
            // advanceComboBox
            // 
            resources.ApplyResources(this.advanceComboBox, "advanceComboBox");
            this.advanceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.advanceComboBox.FormattingEnabled = true;
            this.advanceComboBox.Name = "advanceComboBox";
            this.advanceComboBox.SelectedIndexChanged += new System.EventHandler(this.OnAdvanceComboBoxSelectedIndexChanged);
            // 
            // postsPerPageNumericUpDown
            // 
            resources.ApplyResources(this.postsPerPageNumericUpDown, "postsPerPageNumericUpDown");
            this.postsPerPageNumericUpDown.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.postsPerPageNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.postsPerPageNumericUpDown.Name = "postsPerPageNumericUpDown";
            this.postsPerPageNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.postsPerPageNumericUpDown.ValueChanged += new System.EventHandler(this.OnPostsPerPageNumericUpDownValueChanged);
            // 
            // postsPerPageLabel
            // 
            resources.ApplyResources(this.postsPerPageLabel, "postsPerPageLabel");
            this.postsPerPageLabel.Name = "postsPerPageLabel";
            // 
            // secondsPerPageLabel
            // 
            resources.ApplyResources(this.secondsPerPageLabel, "secondsPerPageLabel");
            this.secondsPerPageLabel.Name = "secondsPerPageLabel";
            // 
            // secondsPerPageNumericUpDown
            // 
            resources.ApplyResources(this.secondsPerPageNumericUpDown, "secondsPerPageNumericUpDown");
            this.secondsPerPageNumericUpDown.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.secondsPerPageNumericUpDown.Name = "secondsPerPageNumericUpDown";
            this.secondsPerPageNumericUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.secondsPerPageNumericUpDown.ValueChanged += new System.EventHandler(this.OnSecondsPerPageNumericUpDownValueChanged);
            // 
            // crawlPlaybackPanel
            // 
            resources.ApplyResources(this.crawlPlaybackPanel, "crawlPlaybackPanel");
            this.crawlPlaybackPanel.Controls.Add(this.crawlTextComboBox);
            this.crawlPlaybackPanel.Controls.Add(this.crawlTextBoxLabel);
            this.crawlPlaybackPanel.Name = "crawlPlaybackPanel";
            // 
            // crawlTextComboBox
            // 
            resources.ApplyResources(this.crawlTextComboBox, "crawlTextComboBox");
            this.crawlTextComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.crawlTextComboBox.FormattingEnabled = true;
            this.crawlTextComboBox.Name = "crawlTextComboBox";
            this.crawlTextComboBox.SelectedIndexChanged += new System.EventHandler(this.OnCrawlTextComboBoxSelectedIndexChanged);
            this.crawlTextComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.OnScenePropertyComboBoxFormat);
            // 
            // crawlTextBoxLabel
            // 
            resources.ApplyResources(this.crawlTextBoxLabel, "crawlTextBoxLabel");
            this.crawlTextBoxLabel.Name = "crawlTextBoxLabel";
            // 
            // stopActionComboBox
            // 
            resources.ApplyResources(this.stopActionComboBox, "stopActionComboBox");
            this.stopActionComboBox.FormattingEnabled = true;
            this.stopActionComboBox.Name = "stopActionComboBox";
            this.stopActionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnStopActionComboBoxSelectedIndexChanged);
            this.stopActionComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.OnScenePropertyComboBoxFormat);
            this.stopActionComboBox.Validated += new System.EventHandler(this.OnStopActionComboBoxValidated);
            // 
            // stopActionLabel
            // 
            resources.ApplyResources(this.stopActionLabel, "stopActionLabel");
            this.stopActionLabel.Name = "stopActionLabel";
            // 
            // playActionComboBox
            // 
            resources.ApplyResources(this.playActionComboBox, "playActionComboBox");
            this.playActionComboBox.FormattingEnabled = true;
            this.playActionComboBox.Name = "playActionComboBox";
            this.playActionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPlayActionComboBoxSelectedIndexChanged);
            this.playActionComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.OnScenePropertyComboBoxFormat);
            this.playActionComboBox.Validated += new System.EventHandler(this.OnPlayActionComboBoxValidated);
            // 
            // playActionLabel
            // 
            resources.ApplyResources(this.playActionLabel, "playActionLabel");
            this.playActionLabel.Name = "playActionLabel";
            // 
            // sceneComboBox
            // 
            resources.ApplyResources(this.sceneComboBox, "sceneComboBox");
            this.sceneComboBox.FormattingEnabled = true;
            this.sceneComboBox.Name = "sceneComboBox";
            this.sceneComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSceneComboBoxSelectedIndexChanged);
            this.sceneComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.OnScenePropertyComboBoxFormat);
            this.sceneComboBox.Validated += new System.EventHandler(this.OnSceneComboBoxValidated);
            // 
            // sceneLabel
            // 
            resources.ApplyResources(this.sceneLabel, "sceneLabel");
            this.sceneLabel.Name = "sceneLabel";
            // 
            // optionsPanel
            // 
            resources.ApplyResources(this.optionsPanel, "optionsPanel");
            this.optionsPanel.Controls.Add(this.blacklistPostsCheckBox);
            this.optionsPanel.Controls.Add(this.followPlaybackOnlyCheckBox);
            this.optionsPanel.Controls.Add(this.timesLabel);
            this.optionsPanel.Controls.Add(this.autoMoveAiredCounterNumericUpDown);
            this.optionsPanel.Controls.Add(this.autoMovePostsCheckBox);
            this.optionsPanel.Controls.Add(this.forceStopCheckbox);
            this.optionsPanel.Controls.Add(this.tabComboBox);
            this.optionsPanel.Controls.Add(this.otherTabPlaybackCheckBox);
            this.optionsPanel.Controls.Add(this.loopPlayback);
            this.optionsPanel.Controls.Add(this.followPlayingItem);
            this.optionsPanel.Controls.Add(this.edgeLabel2);
            this.optionsPanel.Controls.Add(this.deletePostCheckBox);
            this.optionsPanel.Name = "optionsPanel";
            // 
            // blacklistPostsCheckBox
            // 
            resources.ApplyResources(this.blacklistPostsCheckBox, "blacklistPostsCheckBox");
            this.blacklistPostsCheckBox.Name = "blacklistPostsCheckBox";
            this.blacklistPostsCheckBox.UseVisualStyleBackColor = true;
            this.blacklistPostsCheckBox.CheckedChanged += new System.EventHandler(this.OnBlacklistPostCheckBoxCheckedChanged);
            // 
            // followPlaybackOnlyCheckBox
            // 
            resources.ApplyResources(this.followPlaybackOnlyCheckBox, "followPlaybackOnlyCheckBox");
            this.followPlaybackOnlyCheckBox.Name = "followPlaybackOnlyCheckBox";
            this.followPlaybackOnlyCheckBox.UseVisualStyleBackColor = true;
            this.followPlaybackOnlyCheckBox.CheckedChanged += new System.EventHandler(this.OnFollowPlaybackOnlyChanged);
            // 
            // timesLabel
            // 
            resources.ApplyResources(this.timesLabel, "timesLabel");
            this.timesLabel.Name = "timesLabel";
            // 
            // autoMoveAiredCounterNumericUpDown
            // 
            resources.ApplyResources(this.autoMoveAiredCounterNumericUpDown, "autoMoveAiredCounterNumericUpDown");
            this.autoMoveAiredCounterNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.autoMoveAiredCounterNumericUpDown.Name = "autoMoveAiredCounterNumericUpDown";
            this.autoMoveAiredCounterNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.autoMoveAiredCounterNumericUpDown.ValueChanged += new System.EventHandler(this.OnAutoMoveAiredCounterNumericUpDownValueChanged);
            // 
            // autoMovePostsCheckBox
            // 
            resources.ApplyResources(this.autoMovePostsCheckBox, "autoMovePostsCheckBox");
            this.autoMovePostsCheckBox.Name = "autoMovePostsCheckBox";
            this.autoMovePostsCheckBox.UseVisualStyleBackColor = true;
            this.autoMovePostsCheckBox.CheckedChanged += new System.EventHandler(this.OnAutoAiredCounterCheckBoxCheckedChanged);
            // 
            // forceStopCheckbox
            // 
            resources.ApplyResources(this.forceStopCheckbox, "forceStopCheckbox");
            this.forceStopCheckbox.Checked = false;
            this.forceStopCheckbox.Name = "forceStopCheckbox";
            this.forceStopCheckbox.CheckBoxChecked += new System.EventHandler(this.OnForceStopCheckboxChecked);
            // 
            // tabComboBox
            // 
            resources.ApplyResources(this.tabComboBox, "tabComboBox");
            this.tabComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tabComboBox.FormattingEnabled = true;
            this.tabComboBox.Name = "tabComboBox";
            this.tabComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTabComboBoxSelectedIndexChanged);
            this.tabComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.OnTabComboBoxFormat);
            // 
            // otherTabPlaybackCheckBox
            // 
            resources.ApplyResources(this.otherTabPlaybackCheckBox, "otherTabPlaybackCheckBox");
            this.otherTabPlaybackCheckBox.Name = "otherTabPlaybackCheckBox";
            this.otherTabPlaybackCheckBox.UseVisualStyleBackColor = true;
            this.otherTabPlaybackCheckBox.CheckedChanged += new System.EventHandler(this.OnOtherTabPlaybackCheckBoxCheckedChanged);
            // 
            // loopPlayback
            // 
            resources.ApplyResources(this.loopPlayback, "loopPlayback");
            this.loopPlayback.Name = "loopPlayback";
            this.loopPlayback.UseVisualStyleBackColor = true;
            this.loopPlayback.CheckedChanged += new System.EventHandler(this.OnLoopPlaybackCheckedChanged);
            // 
            // followPlayingItem
            // 
            resources.ApplyResources(this.followPlayingItem, "followPlayingItem");
            this.followPlayingItem.Name = "followPlayingItem";
            this.followPlayingItem.UseVisualStyleBackColor = true;
            this.followPlayingItem.CheckedChanged += new System.EventHandler(this.OnFollowPlayingItemCheckedChanged);
            // 
            // edgeLabel2
            // 
            resources.ApplyResources(this.edgeLabel2, "edgeLabel2");
            this.edgeLabel2.Name = "edgeLabel2";
            this.edgeLabel2.TabStop = false;
            // 
            // deletePostCheckBox
            // 
            resources.ApplyResources(this.deletePostCheckBox, "deletePostCheckBox");
            this.deletePostCheckBox.Name = "deletePostCheckBox";
            this.deletePostCheckBox.UseVisualStyleBackColor = true;
            this.deletePostCheckBox.CheckedChanged += new System.EventHandler(this.OnDeletePostCheckBoxCheckedChanged);
            // 
            // channelBoxPanel
            // 
            resources.ApplyResources(this.channelBoxPanel, "channelBoxPanel");
            this.channelBoxPanel.Controls.Add(this.crawlPlaybackPanel);
            this.channelBoxPanel.Controls.Add(this.sceneOptionsPanel);
            this.channelBoxPanel.Name = "channelBoxPanel";
            // 
            // sceneOptionsPanel
            // 
            resources.ApplyResources(this.sceneOptionsPanel, "sceneOptionsPanel");
            this.sceneOptionsPanel.Controls.Add(this.playActionComboBox);
            this.sceneOptionsPanel.Controls.Add(this.sceneLabel);
            this.sceneOptionsPanel.Controls.Add(this.edgeLabel1);
            this.sceneOptionsPanel.Controls.Add(this.sceneComboBox);
            this.sceneOptionsPanel.Controls.Add(this.playActionLabel);
            this.sceneOptionsPanel.Controls.Add(this.stopActionLabel);
            this.sceneOptionsPanel.Controls.Add(this.stopActionComboBox);
            this.sceneOptionsPanel.Name = "sceneOptionsPanel";
            // 
            // edgeLabel1
            // 
            resources.ApplyResources(this.edgeLabel1, "edgeLabel1");
            this.edgeLabel1.Name = "edgeLabel1";
            this.edgeLabel1.TabStop = false;
            // 
            // lyricPanel
            // 
            resources.ApplyResources(this.lyricPanel, "lyricPanel");
            this.lyricPanel.Controls.Add(this.lyricBottomPanel);
            this.lyricPanel.Controls.Add(this.lyricTopPanel);
            this.lyricPanel.Name = "lyricPanel";
            // 
            // lyricBottomPanel
            // 
            resources.ApplyResources(this.lyricBottomPanel, "lyricBottomPanel");
            this.lyricBottomPanel.Controls.Add(this.crawlObjectBox);
            this.lyricBottomPanel.Controls.Add(this.crawlLabel);
            this.lyricBottomPanel.Name = "lyricBottomPanel";
            // 
            // crawlObjectBox
            // 
            resources.ApplyResources(this.crawlObjectBox, "crawlObjectBox");
            this.crawlObjectBox.Name = "crawlObjectBox";
            this.crawlObjectBox.TextChanged += new System.EventHandler(this.OnCrawlObjectBoxTextChanged);
            // 
            // crawlLabel
            // 
            resources.ApplyResources(this.crawlLabel, "crawlLabel");
            this.crawlLabel.Name = "crawlLabel";
            // 
            // lyricTopPanel
            // 
            resources.ApplyResources(this.lyricTopPanel, "lyricTopPanel");
            this.lyricTopPanel.Controls.Add(this.frameBufferComboBox);
            this.lyricTopPanel.Controls.Add(this.frameBufferLabel);
            this.lyricTopPanel.Controls.Add(this.dirTextBox);
            this.lyricTopPanel.Controls.Add(this.edgeLabel4);
            this.lyricTopPanel.Controls.Add(this.sceneIdBox);
            this.lyricTopPanel.Controls.Add(this.sceneIdLabel);
            this.lyricTopPanel.Controls.Add(this.messageDirLabel);
            this.lyricTopPanel.Name = "lyricTopPanel";
            // 
            // frameBufferComboBox
            // 
            resources.ApplyResources(this.frameBufferComboBox, "frameBufferComboBox");
            this.frameBufferComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.frameBufferComboBox.FormattingEnabled = true;
            this.frameBufferComboBox.Name = "frameBufferComboBox";
            this.frameBufferComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFrameBufferComboBoxSelectedIndexChanged);
            // 
            // frameBufferLabel
            // 
            resources.ApplyResources(this.frameBufferLabel, "frameBufferLabel");
            this.frameBufferLabel.Name = "frameBufferLabel";
            // 
            // dirTextBox
            // 
            resources.ApplyResources(this.dirTextBox, "dirTextBox");
            this.dirTextBox.Name = "dirTextBox";
            this.dirTextBox.TextChanged += new System.EventHandler(this.OnDirTextBoxTextChanged);
            // 
            // edgeLabel4
            // 
            resources.ApplyResources(this.edgeLabel4, "edgeLabel4");
            this.edgeLabel4.Name = "edgeLabel4";
            this.edgeLabel4.TabStop = false;
            // 
            // sceneIdBox
            // 
            resources.ApplyResources(this.sceneIdBox, "sceneIdBox");
            this.sceneIdBox.Name = "sceneIdBox";
            this.sceneIdBox.Validated += new System.EventHandler(this.OnSceneIdBoxValidated);
            // 
            // sceneIdLabel
            // 
            resources.ApplyResources(this.sceneIdLabel, "sceneIdLabel");
            this.sceneIdLabel.Name = "sceneIdLabel";
            // 
            // messageDirLabel
            // 
            resources.ApplyResources(this.messageDirLabel, "messageDirLabel");
            this.messageDirLabel.Name = "messageDirLabel";
            // 
            // sceneTypePanel
            // 
            resources.ApplyResources(this.sceneTypePanel, "sceneTypePanel");
            this.sceneTypePanel.Controls.Add(this.edgeLabel5);
            this.sceneTypePanel.Controls.Add(this.pageRadioButton);
            this.sceneTypePanel.Controls.Add(this.crawlRadioButton);
            this.sceneTypePanel.Name = "sceneTypePanel";
            // 
            // edgeLabel5
            // 
            resources.ApplyResources(this.edgeLabel5, "edgeLabel5");
            this.edgeLabel5.Name = "edgeLabel5";
            this.edgeLabel5.TabStop = false;
            // 
            // pageRadioButton
            // 
            resources.ApplyResources(this.pageRadioButton, "pageRadioButton");
            this.pageRadioButton.Name = "pageRadioButton";
            this.pageRadioButton.UseVisualStyleBackColor = true;
            this.pageRadioButton.CheckedChanged += new System.EventHandler(this.OnSceneTypeRadioChanged);
            // 
            // crawlRadioButton
            // 
            resources.ApplyResources(this.crawlRadioButton, "crawlRadioButton");
            this.crawlRadioButton.Checked = true;
            this.crawlRadioButton.Name = "crawlRadioButton";
            this.crawlRadioButton.TabStop = true;
            this.crawlRadioButton.UseVisualStyleBackColor = true;
            this.crawlRadioButton.CheckedChanged += new System.EventHandler(this.OnSceneTypeRadioChanged);
            // 
            // crawlPagePlaybackPanel
            // 
            resources.ApplyResources(this.crawlPagePlaybackPanel, "crawlPagePlaybackPanel");
            this.crawlPagePlaybackPanel.Controls.Add(this.postSpacerBox);
            this.crawlPagePlaybackPanel.Controls.Add(this.postSpaceLabel);
            this.crawlPagePlaybackPanel.Controls.Add(this.secondsPerCrawlLabel);
            this.crawlPagePlaybackPanel.Controls.Add(this.secondsPerPostNumeric);
            this.crawlPagePlaybackPanel.Name = "crawlPagePlaybackPanel";
            // 
            // postSpacerBox
            // 
            resources.ApplyResources(this.postSpacerBox, "postSpacerBox");
            this.postSpacerBox.Name = "postSpacerBox";
            this.postSpacerBox.TextChanged += new System.EventHandler(this.OnPostSpacerBoxTextChanged);
            // 
            // postSpaceLabel
            // 
            resources.ApplyResources(this.postSpaceLabel, "postSpaceLabel");
            this.postSpaceLabel.Name = "postSpaceLabel";
            // 
            // secondsPerCrawlLabel
            // 
            resources.ApplyResources(this.secondsPerCrawlLabel, "secondsPerCrawlLabel");
            this.secondsPerCrawlLabel.Name = "secondsPerCrawlLabel";
            // 
            // secondsPerPostNumeric
            // 
            resources.ApplyResources(this.secondsPerPostNumeric, "secondsPerPostNumeric");
            this.secondsPerPostNumeric.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.secondsPerPostNumeric.Name = "secondsPerPostNumeric";
            this.secondsPerPostNumeric.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.secondsPerPostNumeric.ValueChanged += new System.EventHandler(this.OnSecondsPerPostNumericValueChanged);
            // 
            // lyricOptionsPanel
            // 
            resources.ApplyResources(this.lyricOptionsPanel, "lyricOptionsPanel");
            this.lyricOptionsPanel.Controls.Add(this.previewBeforeTakeCheckbox);
            this.lyricOptionsPanel.Controls.Add(this.executeMacroCheckBox);
            this.lyricOptionsPanel.Name = "lyricOptionsPanel";
            // 
            // previewBeforeTakeCheckbox
            // 
            resources.ApplyResources(this.previewBeforeTakeCheckbox, "previewBeforeTakeCheckbox");
            this.previewBeforeTakeCheckbox.Checked = false;
            this.previewBeforeTakeCheckbox.Name = "previewBeforeTakeCheckbox";
            this.previewBeforeTakeCheckbox.CheckBoxChecked += new System.EventHandler(this.OnPreviewBeforeTakeCheckBoxCheckedChanged);
            // 
            // executeMacroCheckBox
            // 
            resources.ApplyResources(this.executeMacroCheckBox, "executeMacroCheckBox");
            this.executeMacroCheckBox.Checked = false;
            this.executeMacroCheckBox.Name = "executeMacroCheckBox";
            this.executeMacroCheckBox.CheckBoxChecked += new System.EventHandler(this.OnExecuteMacroCheckBoxCheckedChanged);
            // 
            // deviceTypeLabel
            // 
            resources.ApplyResources(this.deviceTypeLabel, "deviceTypeLabel");
            this.deviceTypeLabel.Name = "deviceTypeLabel";
            // 
            // playbackControlCheckBox
            // 
            resources.ApplyResources(this.playbackControlCheckBox, "playbackControlCheckBox");
            this.playbackControlCheckBox.Name = "playbackControlCheckBox";
            this.playbackControlCheckBox.UseVisualStyleBackColor = true;
            this.playbackControlCheckBox.CheckedChanged += new System.EventHandler(this.OnPlaybackControlCheckBoxCheckedChanged);
            // 
            // playbackPanel
            // 
            resources.ApplyResources(this.playbackPanel, "playbackPanel");
            this.playbackPanel.Controls.Add(this.deviceManagerButton);
            this.playbackPanel.Controls.Add(this.deviceComboBox);
            this.playbackPanel.Controls.Add(this.edgeLabel3);
            this.playbackPanel.Controls.Add(this.playbackControlCheckBox);
            this.playbackPanel.Controls.Add(this.deviceTypeLabel);
            this.playbackPanel.Name = "playbackPanel";
            // 
            // deviceManagerButton
            // 
            resources.ApplyResources(this.deviceManagerButton, "deviceManagerButton");
            this.deviceManagerButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.clients;
            this.deviceManagerButton.Name = "deviceManagerButton";
            this.deviceManagerButton.UseVisualStyleBackColor = true;
            this.deviceManagerButton.Click += new System.EventHandler(this.OnDeviceManagerButtonClick);
            // 
            // deviceComboBox
            // 
            resources.ApplyResources(this.deviceComboBox, "deviceComboBox");
            this.deviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceComboBox.FormattingEnabled = true;
            this.deviceComboBox.Name = "deviceComboBox";
            this.deviceComboBox.SelectedIndexChanged += new System.EventHandler(this.OnDeviceComboBoxSelectedIndexChanged);
            this.deviceComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.OnDeviceComboBoxFormat);
            // 
            // edgeLabel3
            // 
            resources.ApplyResources(this.edgeLabel3, "edgeLabel3");
            this.edgeLabel3.Name = "edgeLabel3";
            this.edgeLabel3.TabStop = false;
            // 
            // PlaybackOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.optionsPanel);
            this.Controls.Add(this.lyricOptionsPanel);
            this.Controls.Add(this.crawlPagePlaybackPanel);
            this.Controls.Add(this.pagePlaybackPanel);
            this.Controls.Add(this.lyricPanel);
            this.Controls.Add(this.channelBoxPanel);
            this.Controls.Add(this.playbackPanel);
            this.Controls.Add(this.sceneTypePanel);
            this.Name = "PlaybackOptionsControl";
            this.pagePlaybackPanel.ResumeLayout(false);
            this.pagePlaybackPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.postsPerPageNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondsPerPageNumericUpDown)).EndInit();
            this.crawlPlaybackPanel.ResumeLayout(false);
            this.crawlPlaybackPanel.PerformLayout();
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoMoveAiredCounterNumericUpDown)).EndInit();
            this.channelBoxPanel.ResumeLayout(false);
            this.sceneOptionsPanel.ResumeLayout(false);
            this.sceneOptionsPanel.PerformLayout();
            this.lyricPanel.ResumeLayout(false);
            this.lyricBottomPanel.ResumeLayout(false);
            this.lyricBottomPanel.PerformLayout();
            this.lyricTopPanel.ResumeLayout(false);
            this.lyricTopPanel.PerformLayout();
            this.sceneTypePanel.ResumeLayout(false);
            this.sceneTypePanel.PerformLayout();
            this.crawlPagePlaybackPanel.ResumeLayout(false);
            this.crawlPagePlaybackPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondsPerPostNumeric)).EndInit();
            this.lyricOptionsPanel.ResumeLayout(false);
            this.lyricOptionsPanel.PerformLayout();
            this.playbackPanel.ResumeLayout(false);
            this.playbackPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pagePlaybackPanel;
        private System.Windows.Forms.NumericUpDown postsPerPageNumericUpDown;
        private System.Windows.Forms.Label postsPerPageLabel;
        private System.Windows.Forms.Label secondsPerPageLabel;
        private System.Windows.Forms.NumericUpDown secondsPerPageNumericUpDown;
        private System.Windows.Forms.Panel crawlPlaybackPanel;
        private System.Windows.Forms.Label crawlTextBoxLabel;
        private System.Windows.Forms.Label sceneLabel;
        private System.Windows.Forms.ComboBox sceneComboBox;
        private System.Windows.Forms.ComboBox stopActionComboBox;
        private System.Windows.Forms.Label stopActionLabel;
        private System.Windows.Forms.ComboBox playActionComboBox;
        private System.Windows.Forms.Label playActionLabel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel1;
        private System.Windows.Forms.ComboBox crawlTextComboBox;
        private System.Windows.Forms.Panel optionsPanel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel2;
        private System.Windows.Forms.CheckBox deletePostCheckBox;
        private System.Windows.Forms.CheckBox loopPlayback;
        private System.Windows.Forms.CheckBox followPlayingItem;
        private System.Windows.Forms.Panel channelBoxPanel;
        private System.Windows.Forms.Panel sceneOptionsPanel;
        private System.Windows.Forms.Panel lyricPanel;
        private System.Windows.Forms.TextBox sceneIdBox;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel4;
        private System.Windows.Forms.Label sceneIdLabel;
        private System.Windows.Forms.Label messageDirLabel;
        private System.Windows.Forms.TextBox crawlObjectBox;
        private System.Windows.Forms.Label crawlLabel;
        private System.Windows.Forms.Panel lyricTopPanel;
        private System.Windows.Forms.Panel lyricBottomPanel;
        private System.Windows.Forms.Panel sceneTypePanel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel5;
        private System.Windows.Forms.RadioButton pageRadioButton;
        private System.Windows.Forms.RadioButton crawlRadioButton;
        private System.Windows.Forms.TextBox dirTextBox;
        private System.Windows.Forms.Panel crawlPagePlaybackPanel;
        private System.Windows.Forms.Label secondsPerCrawlLabel;
        private System.Windows.Forms.NumericUpDown secondsPerPostNumeric;
        private System.Windows.Forms.TextBox postSpacerBox;
        private System.Windows.Forms.Label postSpaceLabel;
        private System.Windows.Forms.Label everyLabel;
        private System.Windows.Forms.ComboBox advanceComboBox;
        private System.Windows.Forms.Label secondsLabel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.CheckBoxWithHelpButton executeMacroCheckBox;
        private System.Windows.Forms.Panel lyricOptionsPanel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.CheckBoxWithHelpButton previewBeforeTakeCheckbox;
        private System.Windows.Forms.Label deviceTypeLabel;
        private System.Windows.Forms.CheckBox playbackControlCheckBox;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel3;
        private System.Windows.Forms.Panel playbackPanel;
        private System.Windows.Forms.ComboBox deviceComboBox;
        private System.Windows.Forms.Button deviceManagerButton;
        private System.Windows.Forms.ComboBox tabComboBox;
        private System.Windows.Forms.CheckBox otherTabPlaybackCheckBox;
        private MivaTro.Enterprise.Infrastructure.UserInterface.CheckBoxWithHelpButton forceStopCheckbox;
        private System.Windows.Forms.Label frameBufferLabel;
        private System.Windows.Forms.ComboBox frameBufferComboBox;
        private MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls.LabelWithPopupMenu labelWithPopupMenu1;
        private System.Windows.Forms.CheckBox autoMovePostsCheckBox;
        private System.Windows.Forms.Label timesLabel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.ModifiedNumericUpDown autoMoveAiredCounterNumericUpDown;
        private System.Windows.Forms.CheckBox followPlaybackOnlyCheckBox;
        private System.Windows.Forms.CheckBox blacklistPostsCheckBox;
    }
}
