namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    partial class MainWindow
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addAccountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeTabToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToInputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFromOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.resetInputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createATabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshTabToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshLimitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.nextTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.currentLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabSettingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseAgreementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.deactivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.networkStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.gpiStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.outputCountStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.reauthenticateStatusToolStrip = new MivaTro.Enterprise.Infrastructure.UserInterface.AutoFocusToolStrip(this.components);
            this.reauthenticateIconImageLabel = new System.Windows.Forms.ToolStripLabel();
            this.reauthenticateStatusCloseButton = new System.Windows.Forms.ToolStripButton();
            this.reauthenticateStatusLabel = new System.Windows.Forms.ToolStripLabel();
            this.tabControl = new Renlerix.Enterprise.SocialMedia.UserInterface.ArrangeableTabControl();
            this.menuStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.reauthenticateStatusToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAccountToolStripMenuItem,
            this.importTabMenuItem,
            this.closeTabToolStripMenuItem1,
            this.toolStripSeparator1,
            this.exitMenu});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnTabStripMenuItemDroppingDown);
            // 
            // addAccountToolStripMenuItem
            // 
            this.addAccountToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.add2;
            this.addAccountToolStripMenuItem.Name = "addAccountToolStripMenuItem";
            resources.ApplyResources(this.addAccountToolStripMenuItem, "addAccountToolStripMenuItem");
            this.addAccountToolStripMenuItem.Click += new System.EventHandler(this.OnAddNewTabClick);
            // 
            // importTabMenuItem
            // 
            this.importTabMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.folder;
            this.importTabMenuItem.Name = "importTabMenuItem";
            resources.ApplyResources(this.importTabMenuItem, "importTabMenuItem");
            this.importTabMenuItem.Click += new System.EventHandler(this.OnImportTabMenuItemClick);
            // 
            // closeTabToolStripMenuItem1
            // 
            this.closeTabToolStripMenuItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.closeTabToolStripMenuItem1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.close;
            this.closeTabToolStripMenuItem1.Name = "closeTabToolStripMenuItem1";
            resources.ApplyResources(this.closeTabToolStripMenuItem1, "closeTabToolStripMenuItem1");
            this.closeTabToolStripMenuItem1.Click += new System.EventHandler(this.OnCloseTabToolStripMenuItem1Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // exitMenu
            // 
            this.exitMenu.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.exit;
            this.exitMenu.Name = "exitMenu";
            resources.ApplyResources(this.exitMenu, "exitMenu");
            this.exitMenu.Click += new System.EventHandler(this.OnExitMenuClick);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveToOutputToolStripMenuItem,
            this.editPostToolStripMenuItem,
            this.moveToInputToolStripMenuItem,
            this.deleteFromOutputToolStripMenuItem,
            this.toolStripSeparator5,
            this.resetInputToolStripMenuItem,
            this.toolStripSeparator8,
            this.selectAllToolStripMenuItem,
            this.createATabToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnEditMenuTabStripMenuItemDroppingDown);
            // 
            // moveToOutputToolStripMenuItem
            // 
            this.moveToOutputToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.nav_right_green;
            this.moveToOutputToolStripMenuItem.Name = "moveToOutputToolStripMenuItem";
            resources.ApplyResources(this.moveToOutputToolStripMenuItem, "moveToOutputToolStripMenuItem");
            this.moveToOutputToolStripMenuItem.Click += new System.EventHandler(this.OnMoveToOutputToolStripMenuItemClick);
            // 
            // editPostToolStripMenuItem
            // 
            this.editPostToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.message_edit;
            this.editPostToolStripMenuItem.Name = "editPostToolStripMenuItem";
            resources.ApplyResources(this.editPostToolStripMenuItem, "editPostToolStripMenuItem");
            this.editPostToolStripMenuItem.Click += new System.EventHandler(this.OnEditPostToolStripMenuItemClick);
            // 
            // moveToInputToolStripMenuItem
            // 
            this.moveToInputToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.nav_left_blue;
            this.moveToInputToolStripMenuItem.Name = "moveToInputToolStripMenuItem";
            resources.ApplyResources(this.moveToInputToolStripMenuItem, "moveToInputToolStripMenuItem");
            this.moveToInputToolStripMenuItem.Click += new System.EventHandler(this.OnMoveToInputToolStripMenuItemClick);
            // 
            // deleteFromOutputToolStripMenuItem
            // 
            this.deleteFromOutputToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.delete;
            this.deleteFromOutputToolStripMenuItem.Name = "deleteFromOutputToolStripMenuItem";
            resources.ApplyResources(this.deleteFromOutputToolStripMenuItem, "deleteFromOutputToolStripMenuItem");
            this.deleteFromOutputToolStripMenuItem.Click += new System.EventHandler(this.OnDeleteFromOutputToolStripMenuItemClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // resetInputToolStripMenuItem
            // 
            this.resetInputToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.document_delete;
            this.resetInputToolStripMenuItem.Name = "resetInputToolStripMenuItem";
            resources.ApplyResources(this.resetInputToolStripMenuItem, "resetInputToolStripMenuItem");
            this.resetInputToolStripMenuItem.Click += new System.EventHandler(this.OnResetInputClick);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.OnSelectAllToolStripMenuItemClick);
            // 
            // createATabToolStripMenuItem
            // 
            resources.ApplyResources(this.createATabToolStripMenuItem, "createATabToolStripMenuItem");
            this.createATabToolStripMenuItem.Name = "createATabToolStripMenuItem";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshTabToolStripMenuItem1,
            this.refreshAllToolStripMenuItem1,
            this.refreshLimitToolStripMenuItem,
            this.toolStripSeparator6,
            this.nextTabMenuItem,
            this.previousTabToolStripMenuItem,
            this.toolStripSeparator7,
            this.currentLogToolStripMenuItem,
            this.logFolderToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnTabStripMenuItemDroppingDown);
            // 
            // refreshTabToolStripMenuItem1
            // 
            this.refreshTabToolStripMenuItem1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.document_refresh;
            this.refreshTabToolStripMenuItem1.Name = "refreshTabToolStripMenuItem1";
            resources.ApplyResources(this.refreshTabToolStripMenuItem1, "refreshTabToolStripMenuItem1");
            this.refreshTabToolStripMenuItem1.Click += new System.EventHandler(this.OnRefreshTabToolStripMenuItem1Click);
            // 
            // refreshAllToolStripMenuItem1
            // 
            this.refreshAllToolStripMenuItem1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.refresh;
            this.refreshAllToolStripMenuItem1.Name = "refreshAllToolStripMenuItem1";
            resources.ApplyResources(this.refreshAllToolStripMenuItem1, "refreshAllToolStripMenuItem1");
            this.refreshAllToolStripMenuItem1.Click += new System.EventHandler(this.OnRefreshAllButtonClick);
            // 
            // refreshLimitToolStripMenuItem
            // 
            this.refreshLimitToolStripMenuItem.Name = "refreshLimitToolStripMenuItem";
            resources.ApplyResources(this.refreshLimitToolStripMenuItem, "refreshLimitToolStripMenuItem");
            this.refreshLimitToolStripMenuItem.Click += new System.EventHandler(this.OnRefreshLimitToolStripMenuItemClick);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // nextTabMenuItem
            // 
            this.nextTabMenuItem.Name = "nextTabMenuItem";
            resources.ApplyResources(this.nextTabMenuItem, "nextTabMenuItem");
            this.nextTabMenuItem.Click += new System.EventHandler(this.nextTabMenuItem_Click);
            // 
            // previousTabToolStripMenuItem
            // 
            this.previousTabToolStripMenuItem.Name = "previousTabToolStripMenuItem";
            resources.ApplyResources(this.previousTabToolStripMenuItem, "previousTabToolStripMenuItem");
            this.previousTabToolStripMenuItem.Click += new System.EventHandler(this.previousTabToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // currentLogToolStripMenuItem
            // 
            this.currentLogToolStripMenuItem.Name = "currentLogToolStripMenuItem";
            resources.ApplyResources(this.currentLogToolStripMenuItem, "currentLogToolStripMenuItem");
            this.currentLogToolStripMenuItem.Click += new System.EventHandler(this.OnCurrentLogToolStripMenuItemClick);
            // 
            // logFolderToolStripMenuItem
            // 
            this.logFolderToolStripMenuItem.Name = "logFolderToolStripMenuItem";
            resources.ApplyResources(this.logFolderToolStripMenuItem, "logFolderToolStripMenuItem");
            this.logFolderToolStripMenuItem.Click += new System.EventHandler(this.OnLogFolderToolStripMenuItemClick);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tabSettingsToolStripMenuItem1,
            this.toolStripSeparator3,
            this.preferencesToolStripMenuItem,
            this.deviceManagerToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            this.toolsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnTabStripMenuItemDroppingDown);
            // 
            // tabSettingsToolStripMenuItem1
            // 
            this.tabSettingsToolStripMenuItem1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.gears;
            this.tabSettingsToolStripMenuItem1.Name = "tabSettingsToolStripMenuItem1";
            resources.ApplyResources(this.tabSettingsToolStripMenuItem1, "tabSettingsToolStripMenuItem1");
            this.tabSettingsToolStripMenuItem1.Click += new System.EventHandler(this.OnTabSettingsToolStripMenuItem1Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.preferences;
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            resources.ApplyResources(this.preferencesToolStripMenuItem, "preferencesToolStripMenuItem");
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.OnPreferencesItemClick);
            // 
            // deviceManagerToolStripMenuItem
            // 
            this.deviceManagerToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.clients;
            this.deviceManagerToolStripMenuItem.Name = "deviceManagerToolStripMenuItem";
            resources.ApplyResources(this.deviceManagerToolStripMenuItem, "deviceManagerToolStripMenuItem");
            this.deviceManagerToolStripMenuItem.Click += new System.EventHandler(this.OnDeviceManagerToolStripMenuItemClick);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userGuideToolStripMenuItem,
            this.licenseAgreementToolStripMenuItem,
            this.toolStripSeparator4,
            this.deactivateToolStripMenuItem,
            this.registerToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnHelpToolStripMenuItemDropDownOpening);
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.document_info;
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            resources.ApplyResources(this.userGuideToolStripMenuItem, "userGuideToolStripMenuItem");
            this.userGuideToolStripMenuItem.Click += new System.EventHandler(this.OnUserGuideToolStripMenuItemClick);
            // 
            // licenseAgreementToolStripMenuItem
            // 
            this.licenseAgreementToolStripMenuItem.Name = "licenseAgreementToolStripMenuItem";
            resources.ApplyResources(this.licenseAgreementToolStripMenuItem, "licenseAgreementToolStripMenuItem");
            this.licenseAgreementToolStripMenuItem.Click += new System.EventHandler(this.OnLicenseAgreementToolStripMenuItemClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // deactivateToolStripMenuItem
            // 
            this.deactivateToolStripMenuItem.Name = "deactivateToolStripMenuItem";
            resources.ApplyResources(this.deactivateToolStripMenuItem, "deactivateToolStripMenuItem");
            this.deactivateToolStripMenuItem.Click += new System.EventHandler(this.OnDeactivateToolStripMenuItemClick);
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            resources.ApplyResources(this.registerToolStripMenuItem, "registerToolStripMenuItem");
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.OnRegisterToolStripMenuItemClick);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.help;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.OnAboutToolStripMenuItemClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripButton1});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ShowItemToolTips = false;
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.add_24;
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Click += new System.EventHandler(this.OnAddNewTabClick);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.refresh_32;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.OnRefreshAllButtonClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.networkStatusLabel,
            this.gpiStatusLabel,
            this.outputCountStatusLabel,
            this.toolStripProgressBar1});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // networkStatusLabel
            // 
            this.networkStatusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.networkStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.networkStatusLabel.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.network;
            this.networkStatusLabel.Name = "networkStatusLabel";
            resources.ApplyResources(this.networkStatusLabel, "networkStatusLabel");
            // 
            // gpiStatusLabel
            // 
            this.gpiStatusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.gpiStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.gpiStatusLabel.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.serial;
            this.gpiStatusLabel.Name = "gpiStatusLabel";
            resources.ApplyResources(this.gpiStatusLabel, "gpiStatusLabel");
            // 
            // outputCountStatusLabel
            // 
            this.outputCountStatusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.outputCountStatusLabel.Name = "outputCountStatusLabel";
            resources.ApplyResources(this.outputCountStatusLabel, "outputCountStatusLabel");
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "connected");
            this.imageList1.Images.SetKeyName(1, "disconnected");
            this.imageList1.Images.SetKeyName(2, "connecting");
            this.imageList1.Images.SetKeyName(3, "error");
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // reauthenticateStatusToolStrip
            // 
            this.reauthenticateStatusToolStrip.BackColor = System.Drawing.Color.Firebrick;
            this.reauthenticateStatusToolStrip.DrawBorder = false;
            this.reauthenticateStatusToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.reauthenticateStatusToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reauthenticateIconImageLabel,
            this.reauthenticateStatusCloseButton,
            this.reauthenticateStatusLabel});
            resources.ApplyResources(this.reauthenticateStatusToolStrip, "reauthenticateStatusToolStrip");
            this.reauthenticateStatusToolStrip.Name = "reauthenticateStatusToolStrip";
            // 
            // reauthenticateIconImageLabel
            // 
            this.reauthenticateIconImageLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.reauthenticateIconImageLabel.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.lock_open;
            this.reauthenticateIconImageLabel.Name = "reauthenticateIconImageLabel";
            resources.ApplyResources(this.reauthenticateIconImageLabel, "reauthenticateIconImageLabel");
            // 
            // reauthenticateStatusCloseButton
            // 
            this.reauthenticateStatusCloseButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.reauthenticateStatusCloseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.reauthenticateStatusCloseButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.close_white;
            resources.ApplyResources(this.reauthenticateStatusCloseButton, "reauthenticateStatusCloseButton");
            this.reauthenticateStatusCloseButton.Name = "reauthenticateStatusCloseButton";
            this.reauthenticateStatusCloseButton.Click += new System.EventHandler(this.OnReauthenticateStatusCloseButtonClick);
            // 
            // reauthenticateStatusLabel
            // 
            this.reauthenticateStatusLabel.ActiveLinkColor = System.Drawing.Color.White;
            this.reauthenticateStatusLabel.ForeColor = System.Drawing.Color.White;
            this.reauthenticateStatusLabel.IsLink = true;
            this.reauthenticateStatusLabel.LinkColor = System.Drawing.Color.White;
            this.reauthenticateStatusLabel.Name = "reauthenticateStatusLabel";
            resources.ApplyResources(this.reauthenticateStatusLabel, "reauthenticateStatusLabel");
            this.reauthenticateStatusLabel.VisitedLinkColor = System.Drawing.Color.White;
            this.reauthenticateStatusLabel.Click += new System.EventHandler(this.OnReauthenticateStatusLabelClick);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.ImageList = this.imageList1;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabControlSelectedIndexChanged);
            // 
            // MainWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.reauthenticateStatusToolStrip);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainWindow";
            this.Closed += new System.EventHandler(this.OnClosed);
            this.Deactivate += new System.EventHandler(this.OnDeactivate);
            this.Shown += new System.EventHandler(this.OnShown);
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.reauthenticateStatusToolStrip.ResumeLayout(false);
            this.reauthenticateStatusToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenu;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private ArrangeableTabControl tabControl;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripMenuItem licenseAgreementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addAccountToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem refreshAllToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem refreshTabToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tabSettingsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeTabToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToOutputToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editPostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToInputToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteFromOutputToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createATabToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem importTabMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem userGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripStatusLabel outputCountStatusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem currentLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deactivateToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel gpiStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem deviceManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel networkStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem refreshLimitToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        private MivaTro.Enterprise.Infrastructure.UserInterface.AutoFocusToolStrip reauthenticateStatusToolStrip;
        private System.Windows.Forms.ToolStripLabel reauthenticateIconImageLabel;
        private System.Windows.Forms.ToolStripButton reauthenticateStatusCloseButton;
        private System.Windows.Forms.ToolStripLabel reauthenticateStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem nextTabMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousTabToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem resetInputToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    }
}
