namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    partial class FontAppearanceControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontAppearanceControl));
            this.resetToDefaultButton = new System.Windows.Forms.Button();
            this.fontPickerControl = new MivaTro.Enterprise.Infrastructure.UserInterface.FontPickerControl();
            this.fontLabel = new System.Windows.Forms.Label();
            this.appearanceLabel = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.SuspendLayout();
            // 
            // resetToDefaultButton
            // 
            resources.ApplyResources(this.resetToDefaultButton, "resetToDefaultButton");
            this.resetToDefaultButton.Name = "resetToDefaultButton";
            this.resetToDefaultButton.UseVisualStyleBackColor = true;
            this.resetToDefaultButton.Click += new System.EventHandler(this.OnResetClick);
            // 
            // fontPickerControl
            // 
            resources.ApplyResources(this.fontPickerControl, "fontPickerControl");
            this.fontPickerControl.FontValue = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fontPickerControl.Name = "fontPickerControl";
            this.fontPickerControl.FontChanged += new System.Action(this.OnFontChanged);
            // 
            // fontLabel
            // 
            resources.ApplyResources(this.fontLabel, "fontLabel");
            this.fontLabel.Name = "fontLabel";
            // 
            // appearanceLabel
            // 
            resources.ApplyResources(this.appearanceLabel, "appearanceLabel");
            this.appearanceLabel.BackColor = System.Drawing.SystemColors.Control;
            this.appearanceLabel.Name = "appearanceLabel";
            // 
            // FontAppearanceControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resetToDefaultButton);
            this.Controls.Add(this.fontPickerControl);
            this.Controls.Add(this.fontLabel);
            this.Controls.Add(this.appearanceLabel);
            this.Name = "FontAppearanceControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button resetToDefaultButton;
        private MivaTro.Enterprise.Infrastructure.UserInterface.FontPickerControl fontPickerControl;
        private System.Windows.Forms.Label fontLabel;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel appearanceLabel;
        
    }
}
