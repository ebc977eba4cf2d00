namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    partial class DefaultImageControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultImageControl));
            this.originalSizeCheckbox = new System.Windows.Forms.CheckBox();
            this.ratioCheckBox = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.previewLabel = new System.Windows.Forms.Label();
            this.widthLabel = new System.Windows.Forms.Label();
            this.heightLabel = new System.Windows.Forms.Label();
            this.heightNumeric = new System.Windows.Forms.NumericUpDown();
            this.widthNumeric = new System.Windows.Forms.NumericUpDown();
            this.imageSizeLabel = new System.Windows.Forms.Label();
            this.defaultImagePicker = new MivaTro.Enterprise.Infrastructure.UserInterface.FilePickerControl();
            this.defaultImageLabel = new System.Windows.Forms.Label();
            this.imageErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.useDefaultImage = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageErrorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // originalSizeCheckbox
            // 
            resources.ApplyResources(this.originalSizeCheckbox, "originalSizeCheckbox");
            this.imageErrorProvider.SetError(this.originalSizeCheckbox, resources.GetString("originalSizeCheckbox.Error"));
            this.imageErrorProvider.SetIconAlignment(this.originalSizeCheckbox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("originalSizeCheckbox.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.originalSizeCheckbox, ((int)(resources.GetObject("originalSizeCheckbox.IconPadding"))));
            this.originalSizeCheckbox.Name = "originalSizeCheckbox";
            this.originalSizeCheckbox.UseVisualStyleBackColor = true;
            this.originalSizeCheckbox.CheckedChanged += new System.EventHandler(this.OnOriginalSizeCheckboxCheckedChanged);
            // 
            // ratioCheckBox
            // 
            resources.ApplyResources(this.ratioCheckBox, "ratioCheckBox");
            this.imageErrorProvider.SetError(this.ratioCheckBox, resources.GetString("ratioCheckBox.Error"));
            this.imageErrorProvider.SetIconAlignment(this.ratioCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ratioCheckBox.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.ratioCheckBox, ((int)(resources.GetObject("ratioCheckBox.IconPadding"))));
            this.ratioCheckBox.Name = "ratioCheckBox";
            this.ratioCheckBox.UseVisualStyleBackColor = true;
            this.ratioCheckBox.CheckedChanged += new System.EventHandler(this.OnRatioCheckBoxCheckedChanged);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.imageErrorProvider.SetError(this.pictureBox1, resources.GetString("pictureBox1.Error"));
            this.imageErrorProvider.SetIconAlignment(this.pictureBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox1.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.pictureBox1, ((int)(resources.GetObject("pictureBox1.IconPadding"))));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // previewLabel
            // 
            resources.ApplyResources(this.previewLabel, "previewLabel");
            this.imageErrorProvider.SetError(this.previewLabel, resources.GetString("previewLabel.Error"));
            this.imageErrorProvider.SetIconAlignment(this.previewLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("previewLabel.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.previewLabel, ((int)(resources.GetObject("previewLabel.IconPadding"))));
            this.previewLabel.Name = "previewLabel";
            // 
            // widthLabel
            // 
            resources.ApplyResources(this.widthLabel, "widthLabel");
            this.imageErrorProvider.SetError(this.widthLabel, resources.GetString("widthLabel.Error"));
            this.imageErrorProvider.SetIconAlignment(this.widthLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("widthLabel.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.widthLabel, ((int)(resources.GetObject("widthLabel.IconPadding"))));
            this.widthLabel.Name = "widthLabel";
            // 
            // heightLabel
            // 
            resources.ApplyResources(this.heightLabel, "heightLabel");
            this.imageErrorProvider.SetError(this.heightLabel, resources.GetString("heightLabel.Error"));
            this.imageErrorProvider.SetIconAlignment(this.heightLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("heightLabel.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.heightLabel, ((int)(resources.GetObject("heightLabel.IconPadding"))));
            this.heightLabel.Name = "heightLabel";
            // 
            // heightNumeric
            // 
            resources.ApplyResources(this.heightNumeric, "heightNumeric");
            this.imageErrorProvider.SetError(this.heightNumeric, resources.GetString("heightNumeric.Error"));
            this.imageErrorProvider.SetIconAlignment(this.heightNumeric, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("heightNumeric.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.heightNumeric, ((int)(resources.GetObject("heightNumeric.IconPadding"))));
            this.heightNumeric.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.heightNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.heightNumeric.Name = "heightNumeric";
            this.heightNumeric.Value = new decimal(new int[] {
            48,
            0,
            0,
            0});
            this.heightNumeric.ValueChanged += new System.EventHandler(this.OnHeightNumericValueChanged);
            // 
            // widthNumeric
            // 
            resources.ApplyResources(this.widthNumeric, "widthNumeric");
            this.imageErrorProvider.SetError(this.widthNumeric, resources.GetString("widthNumeric.Error"));
            this.imageErrorProvider.SetIconAlignment(this.widthNumeric, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("widthNumeric.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.widthNumeric, ((int)(resources.GetObject("widthNumeric.IconPadding"))));
            this.widthNumeric.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.widthNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.widthNumeric.Name = "widthNumeric";
            this.widthNumeric.Value = new decimal(new int[] {
            48,
            0,
            0,
            0});
            this.widthNumeric.ValueChanged += new System.EventHandler(this.OnWidthNumericValueChanged);
            // 
            // imageSizeLabel
            // 
            resources.ApplyResources(this.imageSizeLabel, "imageSizeLabel");
            this.imageErrorProvider.SetError(this.imageSizeLabel, resources.GetString("imageSizeLabel.Error"));
            this.imageErrorProvider.SetIconAlignment(this.imageSizeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("imageSizeLabel.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.imageSizeLabel, ((int)(resources.GetObject("imageSizeLabel.IconPadding"))));
            this.imageSizeLabel.Name = "imageSizeLabel";
            // 
            // defaultImagePicker
            // 
            resources.ApplyResources(this.defaultImagePicker, "defaultImagePicker");
            this.imageErrorProvider.SetError(this.defaultImagePicker, resources.GetString("defaultImagePicker.Error"));
            this.defaultImagePicker.File = "";
            this.defaultImagePicker.Filter = "";
            this.imageErrorProvider.SetIconAlignment(this.defaultImagePicker, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("defaultImagePicker.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.defaultImagePicker, ((int)(resources.GetObject("defaultImagePicker.IconPadding"))));
            this.defaultImagePicker.Name = "defaultImagePicker";
            this.defaultImagePicker.RelativeTarget = null;
            this.defaultImagePicker.FileChanged += new System.Action(this.DefaultImagePickerFileChanged);
            this.defaultImagePicker.Validated += new System.EventHandler(this.OnDefaultImagePickerValidated);
            // 
            // defaultImageLabel
            // 
            resources.ApplyResources(this.defaultImageLabel, "defaultImageLabel");
            this.imageErrorProvider.SetError(this.defaultImageLabel, resources.GetString("defaultImageLabel.Error"));
            this.imageErrorProvider.SetIconAlignment(this.defaultImageLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("defaultImageLabel.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.defaultImageLabel, ((int)(resources.GetObject("defaultImageLabel.IconPadding"))));
            this.defaultImageLabel.Name = "defaultImageLabel";
            // 
            // imageErrorProvider
            // 
            this.imageErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.imageErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.imageErrorProvider, "imageErrorProvider");
            // 
            // useDefaultImage
            // 
            resources.ApplyResources(this.useDefaultImage, "useDefaultImage");
            this.useDefaultImage.Checked = true;
            this.useDefaultImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.imageErrorProvider.SetError(this.useDefaultImage, resources.GetString("useDefaultImage.Error"));
            this.imageErrorProvider.SetIconAlignment(this.useDefaultImage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("useDefaultImage.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.useDefaultImage, ((int)(resources.GetObject("useDefaultImage.IconPadding"))));
            this.useDefaultImage.Name = "useDefaultImage";
            this.useDefaultImage.UseVisualStyleBackColor = true;
            this.useDefaultImage.CheckedChanged += new System.EventHandler(this.OnUseDefaultImageCheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.useDefaultImage);
            this.imageErrorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.imageErrorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.defaultImageLabel);
            this.panel2.Controls.Add(this.defaultImagePicker);
            this.panel2.Controls.Add(this.originalSizeCheckbox);
            this.panel2.Controls.Add(this.imageSizeLabel);
            this.panel2.Controls.Add(this.ratioCheckBox);
            this.panel2.Controls.Add(this.widthNumeric);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.heightNumeric);
            this.panel2.Controls.Add(this.previewLabel);
            this.panel2.Controls.Add(this.heightLabel);
            this.panel2.Controls.Add(this.widthLabel);
            this.imageErrorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
            this.imageErrorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
            this.panel2.Name = "panel2";
            // 
            // DefaultImageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.imageErrorProvider.SetError(this, resources.GetString("$this.Error"));
            this.imageErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.imageErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "DefaultImageControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageErrorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox originalSizeCheckbox;
        private System.Windows.Forms.CheckBox ratioCheckBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label previewLabel;
        private System.Windows.Forms.Label widthLabel;
        private System.Windows.Forms.Label heightLabel;
        private System.Windows.Forms.NumericUpDown heightNumeric;
        private System.Windows.Forms.NumericUpDown widthNumeric;
        private System.Windows.Forms.Label imageSizeLabel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.FilePickerControl defaultImagePicker;
        private System.Windows.Forms.Label defaultImageLabel;
        private System.Windows.Forms.ErrorProvider imageErrorProvider;
        private System.Windows.Forms.CheckBox useDefaultImage;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
    }
}
