using MivaTro.Enterprise.Infrastructure.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    partial class AccountsView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountsView));
            this.listView1 = new MivaTro.Enterprise.Infrastructure.UserInterface.DoubleBufferedListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.twitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.twitterListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.facebookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.facebookPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.instagramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instagramUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.massRelevanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.youTooToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rssFeedButton = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.shoutTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.authenticateButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.FullRowSelect = true;
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ListView1ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "twitter_new3.png");
            this.imageList1.Images.SetKeyName(1, "twitterlist.png");
            this.imageList1.Images.SetKeyName(2, "facebook.png");
            this.imageList1.Images.SetKeyName(3, "facebook_page2.png");
            this.imageList1.Images.SetKeyName(4, "rss.png");
            this.imageList1.Images.SetKeyName(5, "massrelevance.png");
            this.imageList1.Images.SetKeyName(6, "instagram.png");
            this.imageList1.Images.SetKeyName(7, "youtoo.png");
            this.imageList1.Images.SetKeyName(8, "shout.png");
            this.imageList1.Images.SetKeyName(9, "instagram_user.png");
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator2,
            this.addDropDownButton,
            this.removeButton,
            this.toolStripSeparator3,
            this.authenticateButton});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.ShowItemToolTips = false;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripLabel1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.id_card;
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // addDropDownButton
            // 
            this.addDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.twitterToolStripMenuItem,
            this.twitterListToolStripMenuItem,
            this.toolStripSeparator1,
            this.facebookToolStripMenuItem,
            this.facebookPageToolStripMenuItem,
            this.toolStripSeparator6,
            this.instagramToolStripMenuItem,
            this.instagramUserToolStripMenuItem,
            this.toolStripSeparator4,
            this.massRelevanceToolStripMenuItem,
            this.toolStripSeparator5,
            this.youTooToolStripMenuItem,
            this.rssFeedButton,
            this.toolStripSeparator7,
            this.shoutTabToolStripMenuItem});
            this.addDropDownButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.add2;
            resources.ApplyResources(this.addDropDownButton, "addDropDownButton");
            this.addDropDownButton.Name = "addDropDownButton";
            // 
            // twitterToolStripMenuItem
            // 
            this.twitterToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.twitter_new3;
            this.twitterToolStripMenuItem.Name = "twitterToolStripMenuItem";
            resources.ApplyResources(this.twitterToolStripMenuItem, "twitterToolStripMenuItem");
            this.twitterToolStripMenuItem.Click += new System.EventHandler(this.AddAccountToolStripMenuItemClick);
            // 
            // twitterListToolStripMenuItem
            // 
            this.twitterListToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.twitterlist;
            this.twitterListToolStripMenuItem.Name = "twitterListToolStripMenuItem";
            resources.ApplyResources(this.twitterListToolStripMenuItem, "twitterListToolStripMenuItem");
            this.twitterListToolStripMenuItem.Click += new System.EventHandler(this.AddAccountToolStripMenuItemClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // facebookToolStripMenuItem
            // 
            this.facebookToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.facebook;
            this.facebookToolStripMenuItem.Name = "facebookToolStripMenuItem";
            resources.ApplyResources(this.facebookToolStripMenuItem, "facebookToolStripMenuItem");
            this.facebookToolStripMenuItem.Click += new System.EventHandler(this.AddAccountToolStripMenuItemClick);
            // 
            // facebookPageToolStripMenuItem
            // 
            this.facebookPageToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.facebook_page2;
            this.facebookPageToolStripMenuItem.Name = "facebookPageToolStripMenuItem";
            resources.ApplyResources(this.facebookPageToolStripMenuItem, "facebookPageToolStripMenuItem");
            this.facebookPageToolStripMenuItem.Click += new System.EventHandler(this.AddAccountToolStripMenuItemClick);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // instagramToolStripMenuItem
            // 
            this.instagramToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.instagram;
            this.instagramToolStripMenuItem.Name = "instagramToolStripMenuItem";
            resources.ApplyResources(this.instagramToolStripMenuItem, "instagramToolStripMenuItem");
            this.instagramToolStripMenuItem.Click += new System.EventHandler(this.AddAccountToolStripMenuItemClick);
            // 
            // instagramUserToolStripMenuItem
            // 
            this.instagramUserToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.instagram_user;
            this.instagramUserToolStripMenuItem.Name = "instagramUserToolStripMenuItem";
            resources.ApplyResources(this.instagramUserToolStripMenuItem, "instagramUserToolStripMenuItem");
            this.instagramUserToolStripMenuItem.Click += new System.EventHandler(this.AddAccountToolStripMenuItemClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // massRelevanceToolStripMenuItem
            // 
            this.massRelevanceToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.massrelevance;
            this.massRelevanceToolStripMenuItem.Name = "massRelevanceToolStripMenuItem";
            resources.ApplyResources(this.massRelevanceToolStripMenuItem, "massRelevanceToolStripMenuItem");
            this.massRelevanceToolStripMenuItem.Click += new System.EventHandler(this.AddAccountToolStripMenuItemClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // youTooToolStripMenuItem
            // 
            this.youTooToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.youtoo;
            this.youTooToolStripMenuItem.Name = "youTooToolStripMenuItem";
            resources.ApplyResources(this.youTooToolStripMenuItem, "youTooToolStripMenuItem");
            this.youTooToolStripMenuItem.Click += new System.EventHandler(this.AddAccountToolStripMenuItemClick);
            // 
            // rssFeedButton
            // 
            this.rssFeedButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.rss;
            this.rssFeedButton.Name = "rssFeedButton";
            resources.ApplyResources(this.rssFeedButton, "rssFeedButton");
            this.rssFeedButton.Click += new System.EventHandler(this.AddAccountToolStripMenuItemClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // shoutTabToolStripMenuItem
            // 
            this.shoutTabToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.shout;
            this.shoutTabToolStripMenuItem.Name = "shoutTabToolStripMenuItem";
            resources.ApplyResources(this.shoutTabToolStripMenuItem, "shoutTabToolStripMenuItem");
            this.shoutTabToolStripMenuItem.Click += new System.EventHandler(this.AddAccountToolStripMenuItemClick);
            // 
            // removeButton
            // 
            this.removeButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.delete_gray;
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.Click += new System.EventHandler(this.OnRemoveButtonClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // authenticateButton
            // 
            this.authenticateButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.lock_open;
            resources.ApplyResources(this.authenticateButton, "authenticateButton");
            this.authenticateButton.Name = "authenticateButton";
            this.authenticateButton.Click += new System.EventHandler(this.OnAuthenticateButtonClick);
            // 
            // AccountsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "AccountsView";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DoubleBufferedListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton removeButton;
        private System.Windows.Forms.ToolStripButton authenticateButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripDropDownButton addDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem twitterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem twitterListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem facebookToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem facebookPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem rssFeedButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem massRelevanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instagramToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem youTooToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem shoutTabToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instagramUserToolStripMenuItem;
    }
}
