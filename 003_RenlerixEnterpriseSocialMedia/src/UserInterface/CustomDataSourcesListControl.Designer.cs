#pragma warning disable 1591

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
	partial class CustomDataSourcesListControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomDataSourcesListControl));
            this.autoFocusToolStrip1 = new MivaTro.Enterprise.Infrastructure.UserInterface.AutoFocusToolStrip(this.components);
            this.newButton = new System.Windows.Forms.ToolStripButton();
            this.helpButtonWithToolTipToolStripItem1 = new Renlerix.Enterprise.SocialMedia.UserInterface.HelpButtonWithToolTipToolStripItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.autoFocusToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // autoFocusToolStrip1
            // 
            resources.ApplyResources(this.autoFocusToolStrip1, "autoFocusToolStrip1");
            this.autoFocusToolStrip1.DrawBorder = false;
            this.autoFocusToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.autoFocusToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newButton,
            this.helpButtonWithToolTipToolStripItem1});
            this.autoFocusToolStrip1.Name = "autoFocusToolStrip1";
            // 
            // newButton
            // 
            resources.ApplyResources(this.newButton, "newButton");
            this.newButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.add2;
            this.newButton.Name = "newButton";
            this.newButton.Click += new System.EventHandler(this.OnNewClick);
            // 
            // helpButtonWithToolTipToolStripItem1
            // 
            resources.ApplyResources(this.helpButtonWithToolTipToolStripItem1, "helpButtonWithToolTipToolStripItem1");
            this.helpButtonWithToolTipToolStripItem1.Name = "helpButtonWithToolTipToolStripItem1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // CustomDataSourcesListControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.autoFocusToolStrip1);
            this.Name = "CustomDataSourcesListControl";
            this.autoFocusToolStrip1.ResumeLayout(false);
            this.autoFocusToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private MivaTro.Enterprise.Infrastructure.UserInterface.AutoFocusToolStrip autoFocusToolStrip1;
        private System.Windows.Forms.ToolStripButton newButton;
        private System.Windows.Forms.Panel panel1;
        private HelpButtonWithToolTipToolStripItem helpButtonWithToolTipToolStripItem1;
    }
}

#pragma warning restore 1591
