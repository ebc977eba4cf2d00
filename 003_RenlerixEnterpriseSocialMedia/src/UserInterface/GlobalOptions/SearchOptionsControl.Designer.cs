namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    partial class SearchOptionsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchOptionsControl));
            this.tweetSelectionLabel = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.searchTokenView1 = new Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens.SearchTokenView();
            this.SuspendLayout();
            // 
            // tweetSelectionLabel
            // 
            resources.ApplyResources(this.tweetSelectionLabel, "tweetSelectionLabel");
            this.tweetSelectionLabel.Name = "tweetSelectionLabel";
            // 
            // searchTokenView1
            // 
            resources.ApplyResources(this.searchTokenView1, "searchTokenView1");
            this.searchTokenView1.Name = "searchTokenView1";
            this.searchTokenView1.ShowSourceSelectors = false;
            // 
            // SearchOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.searchTokenView1);
            this.Controls.Add(this.tweetSelectionLabel);
            this.Name = "SearchOptionsControl";
            this.ResumeLayout(false);

        }

        #endregion

        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel tweetSelectionLabel;
        private SearchTokens.SearchTokenView searchTokenView1;
    }
}
