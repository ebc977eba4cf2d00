namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	partial class FlatButton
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
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // FlatButton
            // 
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlatButton_MouseDown);
            this.MouseEnter += new System.EventHandler(this.FlatButton_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.FlatButton_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FlatButton_MouseUp);
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ToolTip toolTip;
	}
}
