namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    partial class ItemAppearanceControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemAppearanceControl));
            this.appearanceLabel = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.backColorPicker = new MivaTro.Enterprise.Infrastructure.UserInterface.ColorPickerControl();
            this.textColorPicker = new MivaTro.Enterprise.Infrastructure.UserInterface.ColorPickerControl();
            this.backColorLabel = new System.Windows.Forms.Label();
            this.textColorLabel = new System.Windows.Forms.Label();
            this.previewValueLabel = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // appearanceLabel
            // 
            resources.ApplyResources(this.appearanceLabel, "appearanceLabel");
            this.appearanceLabel.BackColor = System.Drawing.SystemColors.Control;
            this.appearanceLabel.Name = "appearanceLabel";
            // 
            // backColorPicker
            // 
            resources.ApplyResources(this.backColorPicker, "backColorPicker");
            this.backColorPicker.Color = System.Drawing.SystemColors.Window;
            this.backColorPicker.Name = "backColorPicker";
            this.backColorPicker.ColorChanged += new System.Action(this.BackColorPickerColorChanged);
            // 
            // textColorPicker
            // 
            resources.ApplyResources(this.textColorPicker, "textColorPicker");
            this.textColorPicker.Color = System.Drawing.SystemColors.WindowText;
            this.textColorPicker.Name = "textColorPicker";
            this.textColorPicker.ColorChanged += new System.Action(this.TextColorPickerColorChanged);
            // 
            // backColorLabel
            // 
            resources.ApplyResources(this.backColorLabel, "backColorLabel");
            this.backColorLabel.Name = "backColorLabel";
            // 
            // textColorLabel
            // 
            resources.ApplyResources(this.textColorLabel, "textColorLabel");
            this.textColorLabel.Name = "textColorLabel";
            // 
            // previewValueLabel
            // 
            resources.ApplyResources(this.previewValueLabel, "previewValueLabel");
            this.previewValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.previewValueLabel.Name = "previewValueLabel";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ResetToDefaultButtonClick);
            // 
            // ItemAppearanceControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.previewValueLabel);
            this.Controls.Add(this.backColorPicker);
            this.Controls.Add(this.textColorPicker);
            this.Controls.Add(this.backColorLabel);
            this.Controls.Add(this.textColorLabel);
            this.Controls.Add(this.appearanceLabel);
            this.Name = "ItemAppearanceControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel appearanceLabel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.ColorPickerControl backColorPicker;
        private MivaTro.Enterprise.Infrastructure.UserInterface.ColorPickerControl textColorPicker;
        private System.Windows.Forms.Label backColorLabel;
        private System.Windows.Forms.Label textColorLabel;
        private System.Windows.Forms.Label previewValueLabel;
        private System.Windows.Forms.Button button1;
    }
}
