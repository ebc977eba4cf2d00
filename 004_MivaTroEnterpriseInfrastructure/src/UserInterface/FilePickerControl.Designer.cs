using System.ComponentModel;
using System.Windows.Forms;


namespace MivaTro.Enterprise.Infrastructure.UserInterface {
	partial class FilePickerControl {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilePickerControl));
			this.button = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.label = new System.Windows.Forms.Label();
			this.textBox = new MivaTro.Enterprise.Infrastructure.UserInterface.ValidPathTextBox();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// button
			// 
			resources.ApplyResources(this.button, "button");
			this.button.Name = "button";
			this.button.UseVisualStyleBackColor = true;
			this.button.Click += new System.EventHandler(this.button_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog1";
			// 
			// label
			// 
			this.label.BackColor = System.Drawing.SystemColors.Window;
			this.label.Cursor = System.Windows.Forms.Cursors.IBeam;
			resources.ApplyResources(this.label, "label");
			this.label.Name = "label";
			this.label.Paint += new System.Windows.Forms.PaintEventHandler(this.label_Paint);
			this.label.MouseEnter += new System.EventHandler(this.label_MouseEnter);
			// 
			// textBox
			// 
			resources.ApplyResources(this.textBox, "textBox");
			this.textBox.Name = "textBox";
			this.textBox.FontChanged += new System.EventHandler(this.textBox_FontChanged);
			this.textBox.Leave += new System.EventHandler(this.textBox_Leave);
			this.textBox.MouseLeave += new System.EventHandler(this.textBox_MouseLeave);
			this.textBox.Resize += new System.EventHandler(this.textBox_Resize);
			this.textBox.Validated += new System.EventHandler(this.textBox_TextChanged);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.ShowHelp = true;
			// 
			// FilePickerControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.label);
			this.Controls.Add(this.button);
			this.Controls.Add(this.textBox);
			resources.ApplyResources(this, "$this");
			this.Name = "FilePickerControl";
			this.EnabledChanged += new System.EventHandler(this.FilePickerControl_EnabledChanged);
			this.ForeColorChanged += new System.EventHandler(this.FilePickerControl_ForeColorChanged);
			this.VisibleChanged += new System.EventHandler(this.FilePickerControl_VisibleChanged);
			this.Resize += new System.EventHandler(this.FilePickerControl_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		protected ValidPathTextBox textBox;
		private Button button;
		private OpenFileDialog openFileDialog;
		protected Label label;
		private SaveFileDialog saveFileDialog;
	}
}
