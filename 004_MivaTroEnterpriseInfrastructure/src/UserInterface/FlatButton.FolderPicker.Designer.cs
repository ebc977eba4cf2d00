namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	partial class FolderPickerControl
	{
		/// <summary> 
		/// Designer variable.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderPickerControl));
            this.button = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.textBox = new MivaTro.Enterprise.Infrastructure.UserInterface.ValidPathTextBox();
            this.SuspendLayout();
            // 
            // button
            // 
            this.button.AccessibleDescription = null;
            this.button.AccessibleName = null;
            resources.ApplyResources(this.button, "button");
            this.button.BackgroundImage = null;
            this.button.Name = "button";
            this.button.UseVisualStyleBackColor = true;
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // textBox
            // 
            this.textBox.AccessibleDescription = null;
            this.textBox.AccessibleName = null;
            resources.ApplyResources(this.textBox, "textBox");
            this.textBox.BackgroundImage = null;
            this.textBox.Font = null;
            this.textBox.Name = "textBox";
            this.textBox.FontChanged += new System.EventHandler(this.textBox_FontChanged);
            // 
            // FolderPickerControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = null;
            this.Controls.Add(this.button);
            this.Controls.Add(this.textBox);
            this.Font = null;
            this.Name = "FolderPickerControl";
            this.VisibleChanged += new System.EventHandler(this.FolderPickerControl_VisibleChanged);
            this.Resize += new System.EventHandler(this.FolderPickerControl_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button button;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private ValidPathTextBox textBox;
	}
}
