namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
	partial class InputOptionsControl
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
			if( disposing && (components != null) )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputOptionsControl));
			this.edgeLabel1 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
			this.accountsView1 = new AccountsView();
			this.searchTokenView1 = new global::Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens.SearchTokenView();
			this.SuspendLayout();
			// 
			// edgeLabel1
			// 
			resources.ApplyResources(this.edgeLabel1, "edgeLabel1");
			this.edgeLabel1.Name = "edgeLabel1";
			// 
			// accountsView1
			// 
			resources.ApplyResources(this.accountsView1, "accountsView1");
			this.accountsView1.Checkboxes = true;
			this.accountsView1.Name = "accountsView1";
			this.accountsView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.AccountsView1ItemChecked);
			// 
			// searchTokenView1
			// 
			resources.ApplyResources(this.searchTokenView1, "searchTokenView1");
			this.searchTokenView1.Name = "searchTokenView1";
			this.searchTokenView1.ShowSourceSelectors = true;
			this.searchTokenView1.SourceSelectorChanged += new System.EventHandler<global::Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens.SourceSelectorChangedEventArgs>(this.OnSearchTokenViewSourceSelectorChanged);
			// 
			// InputOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.searchTokenView1);
			this.Controls.Add(this.accountsView1);
			this.Controls.Add(this.edgeLabel1);
			this.Name = "InputOptionsControl";
			this.ResumeLayout(false);

		}

		#endregion

		private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel1;
		private AccountsView accountsView1;
		private global::Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens.SearchTokenView searchTokenView1;
	}
}
