using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    partial class FiltersOptionsControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiltersOptionsControl));
            this.edgeLabel2 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.filterToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addButton = new System.Windows.Forms.ToolStripButton();
            this.removeButton = new System.Windows.Forms.ToolStripButton();
            this.importButton = new System.Windows.Forms.ToolStripButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.clearButton = new System.Windows.Forms.ToolStripButton();
            this.filterToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // edgeLabel2
            // 
            resources.ApplyResources(this.edgeLabel2, "edgeLabel2");
            this.edgeLabel2.Name = "edgeLabel2";
            // 
            // filterToolStrip
            // 
            resources.ApplyResources(this.filterToolStrip, "filterToolStrip");
            this.filterToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.filterToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator1,
            this.addButton,
            this.removeButton,
            this.clearButton,
            this.importButton});
            this.filterToolStrip.Name = "filterToolStrip";
            this.filterToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.filterToolStrip.ShowItemToolTips = false;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = Resources.filter;
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // addButton
            // 
            this.addButton.Image = Resources.add2;
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.Click += new System.EventHandler(this.AddButtonClick);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.Click += new System.EventHandler(this.RemoveButtonClick);
            // 
            // importButton
            // 
            this.importButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.importButton.Image = Resources.folder;
            resources.ApplyResources(this.importButton, "importButton");
            this.importButton.Name = "importButton";
            this.importButton.Click += new System.EventHandler(this.OnImportClick);
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.LabelEdit = true;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.List;
            this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.ListView1AfterLabelEdit);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // clearButton
            // 
            this.clearButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.clearButton.Image = Resources.document_refresh;
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.Name = "clearButton";
            this.clearButton.Click += new System.EventHandler(this.OnClearButtonClick);
            // 
            // FiltersOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.filterToolStrip);
            this.Controls.Add(this.edgeLabel2);
            this.Name = "FiltersOptionsControl";
            this.filterToolStrip.ResumeLayout(false);
            this.filterToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel2;
        private System.Windows.Forms.ToolStrip filterToolStrip;
        private System.Windows.Forms.ToolStripButton addButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton removeButton;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ToolStripButton importButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton clearButton;
    }
}
