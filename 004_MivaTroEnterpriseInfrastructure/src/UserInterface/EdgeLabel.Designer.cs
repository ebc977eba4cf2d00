using System.ComponentModel;
using System.Windows.Forms;


namespace MivaTro.Enterprise.Infrastructure.UserInterface {
	partial class EdgeLabel {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.AutoSize = true;
			this.label.Location = new System.Drawing.Point(0, 0);
			this.label.Margin = new System.Windows.Forms.Padding(0);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(61, 13);
			this.label.TabIndex = 0;
			this.label.Text = "Edge Label";
			// 
			// EdgeLabel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label);
			this.Margin = new System.Windows.Forms.Padding(3, 12, 6, 6);
			this.Name = "EdgeLabel";
			this.Size = new System.Drawing.Size(238, 22);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Label label;
	}
}
