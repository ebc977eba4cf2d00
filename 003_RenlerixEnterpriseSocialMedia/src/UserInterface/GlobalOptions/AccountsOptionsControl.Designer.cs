namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    partial class AccountsOptionsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountsOptionsControl));
            this.edgeLabel2 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.accountsView1 = new Renlerix.Enterprise.SocialMedia.UserInterface.AccountsView();
            this.SuspendLayout();
            // 
            // edgeLabel2
            // 
            resources.ApplyResources(this.edgeLabel2, "edgeLabel2");
            this.edgeLabel2.Name = "edgeLabel2";
            // 
            // accountsView1
            // 
            resources.ApplyResources(this.accountsView1, "accountsView1");
            this.accountsView1.Checkboxes = true;
            this.accountsView1.Name = "accountsView1";
            // 
            // AccountsOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.accountsView1);
            this.Controls.Add(this.edgeLabel2);
            this.Name = "AccountsOptionsControl";
            this.ResumeLayout(false);

        }

        #endregion

        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel2;
        private AccountsView accountsView1;
    }
}
