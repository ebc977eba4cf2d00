namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    partial class GeneralOptionsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionsControl));
            this.tweetsLabel = new System.Windows.Forms.Label();
            this.tweetCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.tweetCountLabel = new System.Windows.Forms.Label();
            this.secondsLabel = new System.Windows.Forms.Label();
            this.intervalCheckBox = new System.Windows.Forms.CheckBox();
            this.intervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.generalLabel = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.edgeLabel1 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.showRefreshCheckbox = new System.Windows.Forms.CheckBox();
            this.edgeLabel2 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.onlyKeepLabel = new System.Windows.Forms.Label();
            this.postsLabel = new System.Windows.Forms.Label();
            this.latestPostNumeric = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.ownerDisplayTypeBox = new System.Windows.Forms.ComboBox();
            this.postTimeBox = new System.Windows.Forms.CheckBox();
            this.folderPickerControl1 = new MivaTro.Enterprise.Infrastructure.UserInterface.FolderPickerControl();
            this.label3 = new System.Windows.Forms.Label();
            this.directToAirAutoRefreshCheckbox = new System.Windows.Forms.CheckBox();
            this.autoRefreshMinPostCountUpDown = new System.Windows.Forms.NumericUpDown();
            this.postsLabelAutoRefresh = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numberOfListsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.edgeLabel3 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.removeLinksCheckBox = new System.Windows.Forms.CheckBox();
            this.restoreLinksCheckbox = new System.Windows.Forms.CheckBox();
            this.hidePostImageCheckbox = new System.Windows.Forms.CheckBox();
            this.directToAirCheckbox = new MivaTro.Enterprise.Infrastructure.UserInterface.CheckBoxWithHelpButton();
            this.showCharacterCountCheckBox = new System.Windows.Forms.CheckBox();
            this.showAiredCountCheckBox = new System.Windows.Forms.CheckBox();
            this.postImagesOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.downloadVideosCheckBox = new System.Windows.Forms.CheckBox();
            this.showPostLocationCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tweetCountNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.latestPostNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoRefreshMinPostCountUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfListsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tweetsLabel
            // 
            resources.ApplyResources(this.tweetsLabel, "tweetsLabel");
            this.tweetsLabel.Name = "tweetsLabel";
            // 
            // tweetCountNumericUpDown
            // 
            resources.ApplyResources(this.tweetCountNumericUpDown, "tweetCountNumericUpDown");
            this.tweetCountNumericUpDown.Minimum = 1;
            this.tweetCountNumericUpDown.Name = "tweetCountNumericUpDown";
            this.tweetCountNumericUpDown.Value = 50;
            this.tweetCountNumericUpDown.ValueChanged += new System.EventHandler(this.OnPostCountNumericUpDownValueChanged);
            // 
            // tweetCountLabel
            // 
            resources.ApplyResources(this.tweetCountLabel, "tweetCountLabel");
            this.tweetCountLabel.Name = "tweetCountLabel";
            // 
            // secondsLabel
            // 
            resources.ApplyResources(this.secondsLabel, "secondsLabel");
            this.secondsLabel.Name = "secondsLabel";
            // 
            // intervalCheckBox
            // 
            resources.ApplyResources(this.intervalCheckBox, "intervalCheckBox");
            this.intervalCheckBox.Name = "intervalCheckBox";
            this.intervalCheckBox.UseVisualStyleBackColor = true;
            this.intervalCheckBox.CheckedChanged += new System.EventHandler(this.OnIntervalCheckBoxCheckedChanged);
            // 
            // intervalNumericUpDown
            // 
            resources.ApplyResources(this.intervalNumericUpDown, "intervalNumericUpDown");
            this.intervalNumericUpDown.Maximum = 600;
            this.intervalNumericUpDown.Minimum = 30;
            this.intervalNumericUpDown.Name = "intervalNumericUpDown";
            this.intervalNumericUpDown.Value = 30;
            this.intervalNumericUpDown.ValueChanged += new System.EventHandler(this.OnIntervalNumericUpDownValueChanged);
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.TextChanged += new System.EventHandler(this.OnNameTextBoxTextChanged);
            this.nameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnNameTextBoxValidating);
            this.nameTextBox.Validated += new System.EventHandler(this.OnNameTextBoxValidated);
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.Name = "nameLabel";
            // 
            // generalLabel
            // 
            resources.ApplyResources(this.generalLabel, "generalLabel");
            this.generalLabel.Name = "generalLabel";
            // 
            // edgeLabel1
            // 
            resources.ApplyResources(this.edgeLabel1, "edgeLabel1");
            this.edgeLabel1.Name = "edgeLabel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            // 
            // showRefreshCheckbox
            // 
            resources.ApplyResources(this.showRefreshCheckbox, "showRefreshCheckbox");
            this.showRefreshCheckbox.Name = "showRefreshCheckbox";
            this.showRefreshCheckbox.UseVisualStyleBackColor = true;
            this.showRefreshCheckbox.CheckedChanged += new System.EventHandler(this.OnShowRefreshCheckboxCheckedChanged);
            // 
            // edgeLabel2
            // 
            resources.ApplyResources(this.edgeLabel2, "edgeLabel2");
            this.edgeLabel2.Name = "edgeLabel2";
            // 
            // onlyKeepLabel
            // 
            resources.ApplyResources(this.onlyKeepLabel, "onlyKeepLabel");
            this.onlyKeepLabel.Name = "onlyKeepLabel";
            // 
            // postsLabel
            // 
            resources.ApplyResources(this.postsLabel, "postsLabel");
            this.postsLabel.Name = "postsLabel";
            // 
            // latestPostNumeric
            // 
            resources.ApplyResources(this.latestPostNumeric, "latestPostNumeric");
            this.latestPostNumeric.Maximum = 2000;
            this.latestPostNumeric.Minimum = 1;
            this.latestPostNumeric.Name = "latestPostNumeric";
            this.latestPostNumeric.Value = 1000;
            this.latestPostNumeric.ValueChanged += new System.EventHandler(this.OnLatestPostNumericValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ownerDisplayTypeBox
            // 
            resources.ApplyResources(this.ownerDisplayTypeBox, "ownerDisplayTypeBox");
            this.ownerDisplayTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ownerDisplayTypeBox.FormattingEnabled = true;
            this.ownerDisplayTypeBox.Name = "ownerDisplayTypeBox";
            this.ownerDisplayTypeBox.SelectedIndexChanged += new System.EventHandler(this.OnOwnerDisplayTypeSelectedChanged);
            // 
            // postTimeBox
            // 
            resources.ApplyResources(this.postTimeBox, "postTimeBox");
            this.postTimeBox.Name = "postTimeBox";
            this.postTimeBox.UseVisualStyleBackColor = true;
            this.postTimeBox.CheckedChanged += new System.EventHandler(this.OnPostTimeBoxCheckedChanged);
            // 
            // folderPickerControl1
            // 
            resources.ApplyResources(this.folderPickerControl1, "folderPickerControl1");
            this.folderPickerControl1.FolderName = "";
            this.folderPickerControl1.Name = "folderPickerControl1";
            this.folderPickerControl1.Validating += new System.ComponentModel.CancelEventHandler(this.OnFolderPickerControl1Validating);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // directToAirAutoRefreshCheckbox
            // 
            resources.ApplyResources(this.directToAirAutoRefreshCheckbox, "directToAirAutoRefreshCheckbox");
            this.directToAirAutoRefreshCheckbox.Name = "directToAirAutoRefreshCheckbox";
            this.directToAirAutoRefreshCheckbox.UseVisualStyleBackColor = true;
            this.directToAirAutoRefreshCheckbox.CheckedChanged += new System.EventHandler(this.OnDirectToAirAutoRefreshCheckboxCheckedChanged);
            // 
            // autoRefreshMinPostCountUpDown
            // 
            resources.ApplyResources(this.autoRefreshMinPostCountUpDown, "autoRefreshMinPostCountUpDown");
            this.autoRefreshMinPostCountUpDown.Minimum = 1;
            this.autoRefreshMinPostCountUpDown.Name = "autoRefreshMinPostCountUpDown";
            this.autoRefreshMinPostCountUpDown.Value = 10;
            this.autoRefreshMinPostCountUpDown.ValueChanged += new System.EventHandler(this.OnAutoRefreshMinPostCountUpDownValueChanged);
            // 
            // postsLabelAutoRefresh
            // 
            resources.ApplyResources(this.postsLabelAutoRefresh, "postsLabelAutoRefresh");
            this.postsLabelAutoRefresh.Name = "postsLabelAutoRefresh";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numberOfListsNumericUpDown
            // 
            resources.ApplyResources(this.numberOfListsNumericUpDown, "numberOfListsNumericUpDown");
            this.numberOfListsNumericUpDown.Maximum = 25;
            this.numberOfListsNumericUpDown.Name = "numberOfListsNumericUpDown";
            this.numberOfListsNumericUpDown.Value = 10;
            this.numberOfListsNumericUpDown.ValueChanged += new System.EventHandler(this.OnNumberOfListsNumericUpDownValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // edgeLabel3
            // 
            resources.ApplyResources(this.edgeLabel3, "edgeLabel3");
            this.edgeLabel3.Name = "edgeLabel3";
            // 
            // removeLinksCheckBox
            // 
            resources.ApplyResources(this.removeLinksCheckBox, "removeLinksCheckBox");
            this.removeLinksCheckBox.Name = "removeLinksCheckBox";
            this.removeLinksCheckBox.UseVisualStyleBackColor = true;
            this.removeLinksCheckBox.CheckedChanged += new System.EventHandler(this.OnRemoveLinksCheckBoxCheckedChanged);
            // 
            // restoreLinksCheckbox
            // 
            resources.ApplyResources(this.restoreLinksCheckbox, "restoreLinksCheckbox");
            this.restoreLinksCheckbox.Name = "restoreLinksCheckbox";
            this.restoreLinksCheckbox.UseVisualStyleBackColor = true;
            this.restoreLinksCheckbox.CheckedChanged += new System.EventHandler(this.OnRestoreUrlsCheckBoxChecked);
            // 
            // hidePostImageCheckbox
            // 
            resources.ApplyResources(this.hidePostImageCheckbox, "hidePostImageCheckbox");
            this.hidePostImageCheckbox.Name = "hidePostImageCheckbox";
            this.hidePostImageCheckbox.UseVisualStyleBackColor = true;
            this.hidePostImageCheckbox.CheckedChanged += new System.EventHandler(this.OnHidePostImageCheckboxCheckedChanged);
            // 
            // directToAirCheckbox
            // 
            resources.ApplyResources(this.directToAirCheckbox, "directToAirCheckbox");
            this.directToAirCheckbox.Checked = false;
            this.directToAirCheckbox.Name = "directToAirCheckbox";
            this.directToAirCheckbox.CheckBoxChecked += new System.EventHandler(this.OnDirectToAirCheckboxCheckBoxChecked);
            // 
            // showCharacterCountCheckBox
            // 
            resources.ApplyResources(this.showCharacterCountCheckBox, "showCharacterCountCheckBox");
            this.showCharacterCountCheckBox.Name = "showCharacterCountCheckBox";
            this.showCharacterCountCheckBox.UseVisualStyleBackColor = true;
            this.showCharacterCountCheckBox.CheckedChanged += new System.EventHandler(this.OnShowCharacterCountCheckBoxCheckedChanged);
            // 
            // showAiredCountCheckBox
            // 
            resources.ApplyResources(this.showAiredCountCheckBox, "showAiredCountCheckBox");
            this.showAiredCountCheckBox.Name = "showAiredCountCheckBox";
            this.showAiredCountCheckBox.UseVisualStyleBackColor = true;
            this.showAiredCountCheckBox.CheckedChanged += new System.EventHandler(this.OnShowAiredCountCheckBoxCheckedChanged);
            // 
            // postImagesOnlyCheckBox
            // 
            resources.ApplyResources(this.postImagesOnlyCheckBox, "postImagesOnlyCheckBox");
            this.postImagesOnlyCheckBox.Name = "postImagesOnlyCheckBox";
            this.postImagesOnlyCheckBox.UseVisualStyleBackColor = true;
            this.postImagesOnlyCheckBox.CheckedChanged += new System.EventHandler(this.postImagesOnlyCheckBox_CheckedChanged);
            // 
            // downloadVideosCheckBox
            // 
            resources.ApplyResources(this.downloadVideosCheckBox, "downloadVideosCheckBox");
            this.downloadVideosCheckBox.Name = "downloadVideosCheckBox";
            this.downloadVideosCheckBox.UseVisualStyleBackColor = true;
            this.downloadVideosCheckBox.CheckedChanged += new System.EventHandler(this.downloadVideosCheckBox_CheckedChanged);
            // 
            // showPostLocationCheckBox
            // 
            resources.ApplyResources(this.showPostLocationCheckBox, "showPostLocationCheckBox");
            this.showPostLocationCheckBox.Name = "showPostLocationCheckBox";
            this.showPostLocationCheckBox.UseVisualStyleBackColor = true;
            this.showPostLocationCheckBox.CheckedChanged += new System.EventHandler(this.OnShowPostLocationCheckChanged);
            // 
            // GeneralOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.showPostLocationCheckBox);
            this.Controls.Add(this.downloadVideosCheckBox);
            this.Controls.Add(this.postImagesOnlyCheckBox);
            this.Controls.Add(this.showAiredCountCheckBox);
            this.Controls.Add(this.showCharacterCountCheckBox);
            this.Controls.Add(this.hidePostImageCheckbox);
            this.Controls.Add(this.restoreLinksCheckbox);
            this.Controls.Add(this.removeLinksCheckBox);
            this.Controls.Add(this.edgeLabel3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numberOfListsNumericUpDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.postsLabelAutoRefresh);
            this.Controls.Add(this.autoRefreshMinPostCountUpDown);
            this.Controls.Add(this.directToAirAutoRefreshCheckbox);
            this.Controls.Add(this.directToAirCheckbox);
            this.Controls.Add(this.folderPickerControl1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.postTimeBox);
            this.Controls.Add(this.ownerDisplayTypeBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.latestPostNumeric);
            this.Controls.Add(this.postsLabel);
            this.Controls.Add(this.onlyKeepLabel);
            this.Controls.Add(this.edgeLabel2);
            this.Controls.Add(this.showRefreshCheckbox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.edgeLabel1);
            this.Controls.Add(this.tweetsLabel);
            this.Controls.Add(this.tweetCountNumericUpDown);
            this.Controls.Add(this.tweetCountLabel);
            this.Controls.Add(this.secondsLabel);
            this.Controls.Add(this.intervalCheckBox);
            this.Controls.Add(this.intervalNumericUpDown);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.generalLabel);
            this.Name = "GeneralOptionsControl";
            ((System.ComponentModel.ISupportInitialize)(this.tweetCountNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.latestPostNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoRefreshMinPostCountUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfListsNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label tweetsLabel;
        private System.Windows.Forms.NumericUpDown tweetCountNumericUpDown;
        private System.Windows.Forms.Label tweetCountLabel;
        private System.Windows.Forms.Label secondsLabel;
        private System.Windows.Forms.CheckBox intervalCheckBox;
        private System.Windows.Forms.NumericUpDown intervalNumericUpDown;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel generalLabel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox showRefreshCheckbox;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel2;
        private System.Windows.Forms.Label onlyKeepLabel;
        private System.Windows.Forms.Label postsLabel;
        private System.Windows.Forms.NumericUpDown latestPostNumeric;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ownerDisplayTypeBox;
        private System.Windows.Forms.CheckBox postTimeBox;
        private MivaTro.Enterprise.Infrastructure.UserInterface.FolderPickerControl folderPickerControl1;
        private System.Windows.Forms.Label label3;
        private MivaTro.Enterprise.Infrastructure.UserInterface.CheckBoxWithHelpButton directToAirCheckbox;
        private System.Windows.Forms.CheckBox directToAirAutoRefreshCheckbox;
        private System.Windows.Forms.NumericUpDown autoRefreshMinPostCountUpDown;
        private System.Windows.Forms.Label postsLabelAutoRefresh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numberOfListsNumericUpDown;
        private System.Windows.Forms.Label label5;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel3;
        private System.Windows.Forms.CheckBox removeLinksCheckBox;
        private System.Windows.Forms.CheckBox restoreLinksCheckbox;
        private System.Windows.Forms.CheckBox hidePostImageCheckbox;
        private System.Windows.Forms.CheckBox showCharacterCountCheckBox;
        private System.Windows.Forms.CheckBox showAiredCountCheckBox;
        private System.Windows.Forms.CheckBox postImagesOnlyCheckBox;
        private System.Windows.Forms.CheckBox downloadVideosCheckBox;
        private System.Windows.Forms.CheckBox showPostLocationCheckBox;
    }
}
