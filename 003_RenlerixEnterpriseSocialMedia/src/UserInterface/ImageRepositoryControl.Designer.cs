namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    partial class ImageRepositoryControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageRepositoryControl));
            this.imageRepositoryFolderPicker = new MivaTro.Enterprise.Infrastructure.UserInterface.FolderPickerControl();
            this.label1 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.autoCleanImageCheckBox = new System.Windows.Forms.CheckBox();
            this.autoCleanImageInterval = new System.Windows.Forms.NumericUpDown();
            this.hoursLabel = new System.Windows.Forms.Label();
            this.downloadLargeImagesCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCleanImageInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // imageRepositoryFolderPicker
            // 
            resources.ApplyResources(this.imageRepositoryFolderPicker, "imageRepositoryFolderPicker");
            this.imageRepositoryFolderPicker.FolderName = "";
            this.imageRepositoryFolderPicker.Name = "imageRepositoryFolderPicker";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // autoCleanImageCheckBox
            // 
            resources.ApplyResources(this.autoCleanImageCheckBox, "autoCleanImageCheckBox");
            this.autoCleanImageCheckBox.Name = "autoCleanImageCheckBox";
            this.autoCleanImageCheckBox.UseVisualStyleBackColor = true;
            this.autoCleanImageCheckBox.CheckedChanged += new System.EventHandler(this.autoCleanImageCheckBox_CheckedChanged);
            // 
            // autoCleanImageInterval
            // 
            resources.ApplyResources(this.autoCleanImageInterval, "autoCleanImageInterval");
            this.autoCleanImageInterval.Maximum = new decimal(new int[] {
            48,
            0,
            0,
            0});
            this.autoCleanImageInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.autoCleanImageInterval.Name = "autoCleanImageInterval";
            this.autoCleanImageInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.autoCleanImageInterval.ValueChanged += new System.EventHandler(this.autoCleanImageInetrval_ValueChanged);
            // 
            // hoursLabel
            // 
            resources.ApplyResources(this.hoursLabel, "hoursLabel");
            this.hoursLabel.Name = "hoursLabel";
            // 
            // downloadLargeImagesCheckBox
            // 
            resources.ApplyResources(this.downloadLargeImagesCheckBox, "downloadLargeImagesCheckBox");
            this.downloadLargeImagesCheckBox.Name = "downloadLargeImagesCheckBox";
            this.downloadLargeImagesCheckBox.UseVisualStyleBackColor = true;
            this.downloadLargeImagesCheckBox.CheckedChanged += new System.EventHandler(this.OnDownloadLargeImagesCheckedChanged);
            // 
            // ImageRepositoryControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.downloadLargeImagesCheckBox);
            this.Controls.Add(this.hoursLabel);
            this.Controls.Add(this.autoCleanImageInterval);
            this.Controls.Add(this.autoCleanImageCheckBox);
            this.Controls.Add(this.imageRepositoryFolderPicker);
            this.Controls.Add(this.label1);
            this.Name = "ImageRepositoryControl";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCleanImageInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MivaTro.Enterprise.Infrastructure.UserInterface.FolderPickerControl imageRepositoryFolderPicker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.NumericUpDown autoCleanImageInterval;
        private System.Windows.Forms.CheckBox autoCleanImageCheckBox;
        private System.Windows.Forms.Label hoursLabel;
        private System.Windows.Forms.CheckBox downloadLargeImagesCheckBox;
    }
}
