namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    partial class AppearanceOptionsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppearanceOptionsControl));
            this.tabAppearance = new FontAppearanceControl();
            this.cueAppearance = new ItemAppearanceControl();
            this.lastToAirAppearance = new ItemAppearanceControl();
            this.modMessageAppearance = new ItemAppearanceControl();
            this.outputAppearance = new ListAppearanceControl();
            this.inputAppearance = new ListAppearanceControl();
            this.SuspendLayout();
            // 
            // tabAppearance
            // 
            resources.ApplyResources(this.tabAppearance, "tabAppearance");
            this.tabAppearance.Name = "tabAppearance";
            this.tabAppearance.ObjectName = "Font Appearance";
            // 
            // cueAppearance
            // 
            resources.ApplyResources(this.cueAppearance, "cueAppearance");
            this.cueAppearance.Name = "cueAppearance";
            this.cueAppearance.ObjectName = "Item Appearance";
            this.cueAppearance.AppearanceChangedHandler += new System.EventHandler(this.CueAppearanceChangedHandler);
            // 
            // lastToAirAppearance
            // 
            resources.ApplyResources(this.lastToAirAppearance, "lastToAirAppearance");
            this.lastToAirAppearance.Name = "lastToAirAppearance";
            this.lastToAirAppearance.ObjectName = "Item Appearance";
            this.lastToAirAppearance.AppearanceChangedHandler += new System.EventHandler(this.LastToAirAppearanceChangedHandler);
            // 
            // modMessageAppearance
            // 
            resources.ApplyResources(this.modMessageAppearance, "modMessageAppearance");
            this.modMessageAppearance.Name = "modMessageAppearance";
            this.modMessageAppearance.ObjectName = "Item Appearance";
            this.modMessageAppearance.AppearanceChangedHandler += new System.EventHandler(this.ModMessageAppearanceChangedHandler);
            // 
            // outputAppearance
            // 
            resources.ApplyResources(this.outputAppearance, "outputAppearance");
            this.outputAppearance.LineCount = 2;
            this.outputAppearance.Name = "outputAppearance";
            this.outputAppearance.ObjectName = "List Appearance";
            this.outputAppearance.FontChangedHandler += new System.EventHandler(this.OutputAppearanceChanged);
            // 
            // inputAppearance
            // 
            resources.ApplyResources(this.inputAppearance, "inputAppearance");
            this.inputAppearance.LineCount = 2;
            this.inputAppearance.Name = "inputAppearance";
            this.inputAppearance.ObjectName = "List Appearance";
            this.inputAppearance.FontChangedHandler += new System.EventHandler(this.InputAppearanceChanged);
            // 
            // AppearanceOptionsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabAppearance);
            this.Controls.Add(this.cueAppearance);
            this.Controls.Add(this.lastToAirAppearance);
            this.Controls.Add(this.modMessageAppearance);
            this.Controls.Add(this.outputAppearance);
            this.Controls.Add(this.inputAppearance);
            this.Name = "AppearanceOptionsControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion

        private ListAppearanceControl inputAppearance;
        private ListAppearanceControl outputAppearance;
        private ItemAppearanceControl modMessageAppearance;
        private ItemAppearanceControl lastToAirAppearance;
        private ItemAppearanceControl cueAppearance;
        private FontAppearanceControl tabAppearance;
    }
}
