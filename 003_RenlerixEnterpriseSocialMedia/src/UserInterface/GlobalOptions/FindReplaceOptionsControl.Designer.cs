namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    partial class FindReplaceOptionsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindReplaceOptionsControl));
            this.filterToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addButton = new System.Windows.Forms.ToolStripButton();
            this.removeButton = new System.Windows.Forms.ToolStripButton();
            this.filterListView = new MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.ListViewEditor();
            this.searchTermColumn = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.edgeLabel2 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.filterToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // filterToolStrip
            // 
            resources.ApplyResources(this.filterToolStrip, "filterToolStrip");
            this.filterToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.filterToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator1,
            this.addButton,
            this.removeButton});
            this.filterToolStrip.Name = "filterToolStrip";
            this.filterToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.filterToolStrip.ShowItemToolTips = false;
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.find;
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // addButton
            // 
            this.addButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.add2;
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
            // filterListView
            // 
            resources.ApplyResources(this.filterListView, "filterListView");
            this.filterListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.searchTermColumn,
            this.columnHeader1});
            this.filterListView.FilterContext = null;
            this.filterListView.FullRowSelect = true;
            this.filterListView.Name = "filterListView";
            this.filterListView.ObjectFilter = null;
            this.filterListView.OwnerDraw = true;
            this.filterListView.PropertyFilter = null;
            this.filterListView.UseCompatibleStateImageBehavior = false;
            this.filterListView.View = System.Windows.Forms.View.Details;
            // 
            // searchTermColumn
            // 
            resources.ApplyResources(this.searchTermColumn, "searchTermColumn");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // edgeLabel2
            // 
            resources.ApplyResources(this.edgeLabel2, "edgeLabel2");
            this.edgeLabel2.Name = "edgeLabel2";
            // 
            // FindReplaceOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edgeLabel2);
            this.Controls.Add(this.filterToolStrip);
            this.Controls.Add(this.filterListView);
            this.Name = "FindReplaceOptionsControl";
            this.filterToolStrip.ResumeLayout(false);
            this.filterToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip filterToolStrip;
        private System.Windows.Forms.ToolStripButton addButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton removeButton;
        private MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.ListViewEditor filterListView;
        private System.Windows.Forms.ColumnHeader searchTermColumn;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    }
}
