#pragma warning disable 1591

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
	partial class CustomDataSourceControl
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

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomDataSourceControl));
            this.label1 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.deleteButton = new MivaTro.Enterprise.Infrastructure.UserInterface.FlatButton();
            this.logoPicker = new Renlerix.Enterprise.SocialMedia.UserInterface.LogoPickerWithPreview();
            this.iconPicker = new Renlerix.Enterprise.SocialMedia.UserInterface.LogoPickerWithPreview();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.deleteButton);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.logoPicker);
            this.panel1.Controls.Add(this.nameTextBox);
            this.panel1.Controls.Add(this.iconPicker);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.AutoSizeImage = true;
            this.deleteButton.Checked = false;
            this.deleteButton.CheckOnClick = false;
            this.deleteButton.DropDownMenu = null;
            this.deleteButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.delete_gray;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.ToolTipText = "";
            this.deleteButton.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // logoPicker
            // 
            resources.ApplyResources(this.logoPicker, "logoPicker");
            this.logoPicker.ImageLocation = "";
            this.logoPicker.Name = "logoPicker";
            this.logoPicker.TextWidth = 47;
            // 
            // iconPicker
            // 
            resources.ApplyResources(this.iconPicker, "iconPicker");
            this.iconPicker.ImageLocation = "";
            this.iconPicker.Name = "iconPicker";
            this.iconPicker.TextWidth = 47;
            // 
            // CustomDataSourceControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "CustomDataSourceControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox nameTextBox;
        private LogoPickerWithPreview iconPicker;
        private LogoPickerWithPreview logoPicker;
        private System.Windows.Forms.Panel panel1;
        private MivaTro.Enterprise.Infrastructure.UserInterface.FlatButton deleteButton;
    }
}

#pragma warning restore 1591
