namespace Renlerix.Enterprise.SocialMedia.UserInterface.EditPosts
{
    public partial class EditPostDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPostDialog));
            this.postLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.postBox = new System.Windows.Forms.TextBox();
            this.edgeLabel1 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.dateBox = new System.Windows.Forms.TextBox();
            this.dateLabel = new System.Windows.Forms.Label();
            this.toOutput = new System.Windows.Forms.Button();
            this.imageLabel = new System.Windows.Forms.Label();
            this.originalRadio = new System.Windows.Forms.RadioButton();
            this.defaultRadio = new System.Windows.Forms.RadioButton();
            this.noneRadio = new System.Windows.Forms.RadioButton();
            this.otherRadio = new System.Windows.Forms.RadioButton();
            this.filePickerControl1 = new MivaTro.Enterprise.Infrastructure.UserInterface.FilePickerControl();
            this.avatarPictureBox = new System.Windows.Forms.PictureBox();
            this.previewLabel = new System.Windows.Forms.Label();
            this.userBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.realnameBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.revertButton = new System.Windows.Forms.Button();
            this.removePostImageButton = new System.Windows.Forms.Button();
            this.restorePostImageButton = new System.Windows.Forms.Button();
            this.characterCountLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.postImagePanel = new System.Windows.Forms.Panel();
            this.postImagePicturebox = new System.Windows.Forms.PictureBox();
            this.postInformationPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.locationTextBox = new System.Windows.Forms.TextBox();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.avatarPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel1.SuspendLayout();
            this.postImagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.postImagePicturebox)).BeginInit();
            this.postInformationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.SuspendLayout();
            // 
            // postLabel
            // 
            resources.ApplyResources(this.postLabel, "postLabel");
            this.postLabel.Name = "postLabel";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // postBox
            // 
            resources.ApplyResources(this.postBox, "postBox");
            this.postBox.Name = "postBox";
            this.postBox.TextChanged += new System.EventHandler(this.OnPostBoxTextChanged);
            this.postBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnPostBoxKeyUp);
            // 
            // edgeLabel1
            // 
            resources.ApplyResources(this.edgeLabel1, "edgeLabel1");
            this.edgeLabel1.Name = "edgeLabel1";
            // 
            // dateBox
            // 
            resources.ApplyResources(this.dateBox, "dateBox");
            this.dateBox.Name = "dateBox";
            this.dateBox.ReadOnly = true;
            // 
            // dateLabel
            // 
            resources.ApplyResources(this.dateLabel, "dateLabel");
            this.dateLabel.Name = "dateLabel";
            // 
            // toOutput
            // 
            resources.ApplyResources(this.toOutput, "toOutput");
            this.toOutput.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.toOutput.Name = "toOutput";
            this.toOutput.UseVisualStyleBackColor = true;
            // 
            // imageLabel
            // 
            resources.ApplyResources(this.imageLabel, "imageLabel");
            this.imageLabel.Name = "imageLabel";
            // 
            // originalRadio
            // 
            resources.ApplyResources(this.originalRadio, "originalRadio");
            this.originalRadio.Checked = true;
            this.originalRadio.Name = "originalRadio";
            this.originalRadio.TabStop = true;
            this.originalRadio.UseVisualStyleBackColor = true;
            this.originalRadio.CheckedChanged += new System.EventHandler(this.OnRadioCheckedChanged);
            // 
            // defaultRadio
            // 
            resources.ApplyResources(this.defaultRadio, "defaultRadio");
            this.defaultRadio.Name = "defaultRadio";
            this.defaultRadio.UseVisualStyleBackColor = true;
            this.defaultRadio.CheckedChanged += new System.EventHandler(this.OnRadioCheckedChanged);
            // 
            // noneRadio
            // 
            resources.ApplyResources(this.noneRadio, "noneRadio");
            this.noneRadio.Name = "noneRadio";
            this.noneRadio.UseVisualStyleBackColor = true;
            this.noneRadio.CheckedChanged += new System.EventHandler(this.OnRadioCheckedChanged);
            // 
            // otherRadio
            // 
            resources.ApplyResources(this.otherRadio, "otherRadio");
            this.otherRadio.Name = "otherRadio";
            this.otherRadio.TabStop = true;
            this.otherRadio.UseVisualStyleBackColor = true;
            this.otherRadio.CheckedChanged += new System.EventHandler(this.OnRadioCheckedChanged);
            // 
            // filePickerControl1
            // 
            resources.ApplyResources(this.filePickerControl1, "filePickerControl1");
            this.filePickerControl1.File = "";
            this.filePickerControl1.Filter = "";
            this.filePickerControl1.InitialDirectory = "";
            this.filePickerControl1.Name = "filePickerControl1";
            this.filePickerControl1.RelativeTarget = null;
            this.filePickerControl1.UseSaveDialog = false;
            this.filePickerControl1.FileChanged += new System.Action(this.FilePickerControl1FileChanged);
            this.filePickerControl1.Validated += new System.EventHandler(this.OnFilePickerControl1Validated);
            // 
            // avatarPictureBox
            // 
            resources.ApplyResources(this.avatarPictureBox, "avatarPictureBox");
            this.avatarPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.avatarPictureBox.Name = "avatarPictureBox";
            this.avatarPictureBox.TabStop = false;
            // 
            // previewLabel
            // 
            resources.ApplyResources(this.previewLabel, "previewLabel");
            this.previewLabel.Name = "previewLabel";
            // 
            // userBox
            // 
            resources.ApplyResources(this.userBox, "userBox");
            this.userBox.Name = "userBox";
            this.userBox.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // realnameBox
            // 
            resources.ApplyResources(this.realnameBox, "realnameBox");
            this.realnameBox.Name = "realnameBox";
            this.realnameBox.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // revertButton
            // 
            resources.ApplyResources(this.revertButton, "revertButton");
            this.revertButton.Name = "revertButton";
            this.revertButton.UseVisualStyleBackColor = true;
            this.revertButton.Click += new System.EventHandler(this.OnRevertButtonClick);
            // 
            // removePostImageButton
            // 
            resources.ApplyResources(this.removePostImageButton, "removePostImageButton");
            this.removePostImageButton.Name = "removePostImageButton";
            this.removePostImageButton.UseVisualStyleBackColor = true;
            this.removePostImageButton.Click += new System.EventHandler(this.OnRemovePostImageButtonClick);
            // 
            // restorePostImageButton
            // 
            resources.ApplyResources(this.restorePostImageButton, "restorePostImageButton");
            this.restorePostImageButton.Name = "restorePostImageButton";
            this.restorePostImageButton.UseVisualStyleBackColor = true;
            this.restorePostImageButton.Click += new System.EventHandler(this.OnRestorePostImageButtonClick);
            // 
            // characterCountLabel
            // 
            resources.ApplyResources(this.characterCountLabel, "characterCountLabel");
            this.characterCountLabel.Name = "characterCountLabel";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.characterCountLabel);
            this.panel1.Name = "panel1";
            // 
            // postImagePanel
            // 
            resources.ApplyResources(this.postImagePanel, "postImagePanel");
            this.postImagePanel.Controls.Add(this.postImagePicturebox);
            this.postImagePanel.Name = "postImagePanel";
            // 
            // postImagePicturebox
            // 
            resources.ApplyResources(this.postImagePicturebox, "postImagePicturebox");
            this.postImagePicturebox.Name = "postImagePicturebox";
            this.postImagePicturebox.TabStop = false;
            // 
            // postInformationPanel
            // 
            resources.ApplyResources(this.postInformationPanel, "postInformationPanel");
            this.postInformationPanel.Controls.Add(this.label3);
            this.postInformationPanel.Controls.Add(this.locationTextBox);
            this.postInformationPanel.Controls.Add(this.avatarPictureBox);
            this.postInformationPanel.Controls.Add(this.label1);
            this.postInformationPanel.Controls.Add(this.panel1);
            this.postInformationPanel.Controls.Add(this.filePickerControl1);
            this.postInformationPanel.Controls.Add(this.dateLabel);
            this.postInformationPanel.Controls.Add(this.otherRadio);
            this.postInformationPanel.Controls.Add(this.postLabel);
            this.postInformationPanel.Controls.Add(this.previewLabel);
            this.postInformationPanel.Controls.Add(this.dateBox);
            this.postInformationPanel.Controls.Add(this.noneRadio);
            this.postInformationPanel.Controls.Add(this.postBox);
            this.postInformationPanel.Controls.Add(this.defaultRadio);
            this.postInformationPanel.Controls.Add(this.userBox);
            this.postInformationPanel.Controls.Add(this.originalRadio);
            this.postInformationPanel.Controls.Add(this.realnameBox);
            this.postInformationPanel.Controls.Add(this.label2);
            this.postInformationPanel.Controls.Add(this.imageLabel);
            this.postInformationPanel.Name = "postInformationPanel";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // locationTextBox
            // 
            resources.ApplyResources(this.locationTextBox, "locationTextBox");
            this.locationTextBox.Name = "locationTextBox";
            this.locationTextBox.ReadOnly = true;
            // 
            // axWindowsMediaPlayer1
            // 
            resources.ApplyResources(this.axWindowsMediaPlayer1, "axWindowsMediaPlayer1");
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.Controls.Add(this.postImagePanel);
            this.Controls.Add(this.postInformationPanel);
            this.Controls.Add(this.restorePostImageButton);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.edgeLabel1);
            this.Controls.Add(this.removePostImageButton);
            this.Controls.Add(this.revertButton);
            this.Controls.Add(this.toOutput);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPostDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.avatarPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.postImagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.postImagePicturebox)).EndInit();
            this.postInformationPanel.ResumeLayout(false);
            this.postInformationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label postLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TextBox postBox;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel1;
        private System.Windows.Forms.TextBox dateBox;
        private System.Windows.Forms.Label dateLabel;
        private System.Windows.Forms.Button toOutput;
        private System.Windows.Forms.Label imageLabel;
        private System.Windows.Forms.RadioButton originalRadio;
        private System.Windows.Forms.RadioButton defaultRadio;
        private System.Windows.Forms.RadioButton noneRadio;
        private System.Windows.Forms.RadioButton otherRadio;
        private MivaTro.Enterprise.Infrastructure.UserInterface.FilePickerControl filePickerControl1;
        private System.Windows.Forms.PictureBox avatarPictureBox;
        private System.Windows.Forms.Label previewLabel;
        private System.Windows.Forms.TextBox userBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox realnameBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button revertButton;
        private System.Windows.Forms.Button removePostImageButton;
        private System.Windows.Forms.Button restorePostImageButton;
        private System.Windows.Forms.Label characterCountLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel postInformationPanel;
        private System.Windows.Forms.Panel postImagePanel;
        private System.Windows.Forms.PictureBox postImagePicturebox;

        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox locationTextBox;
    }
}
