using System.ComponentModel;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
	partial class RssInformationDialog
	{
		private IContainer components;
		private Label label1;
		private TextBox nameBox;
		private TextBox urlBox;
		private Label label3;
		private Button button1;
		private Button button2;
		private ErrorProvider errorProvider1;
		private ErrorProvider errorProvider2;
		private TextBox descriptionBox;
		private Label label2;
		private TextBox titleBox;
		private Label label4;
		protected EdgeLabel edgeLabel1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RssInformationDialog));
			edgeLabel1 = new EdgeLabel();
			label1 = new Label();
			nameBox = new TextBox();
			urlBox = new TextBox();
			label3 = new Label();
			button1 = new Button();
			button2 = new Button();
			errorProvider1 = new ErrorProvider(components);
			descriptionBox = new TextBox();
			label2 = new Label();
			titleBox = new TextBox();
			label4 = new Label();
			errorProvider2 = new ErrorProvider(components);
			((ISupportInitialize)errorProvider1).BeginInit();
			((ISupportInitialize)errorProvider2).BeginInit();
			SuspendLayout();
			// 
			// edgeLabel1
			// 
			resources.ApplyResources(edgeLabel1, "edgeLabel1");
			edgeLabel1.Name = "edgeLabel1";
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// nameBox
			// 
			resources.ApplyResources(nameBox, "nameBox");
			nameBox.Name = "nameBox";
			nameBox.TextChanged += NameBoxTextChanged;
			// 
			// urlBox
			// 
			resources.ApplyResources(urlBox, "urlBox");
			urlBox.Name = "urlBox";
			urlBox.Validated += UrlBoxValidated;
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			// 
			// button1
			// 
			resources.ApplyResources(button1, "button1");
			button1.CausesValidation = false;
			button1.DialogResult = DialogResult.Cancel;
			button1.Name = "button1";
			button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			resources.ApplyResources(button2, "button2");
			button2.Name = "button2";
			button2.UseVisualStyleBackColor = true;
			button2.Click += Button2Click;
			// 
			// errorProvider1
			// 
			errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			errorProvider1.ContainerControl = this;
			// 
			// descriptionBox
			// 
			resources.ApplyResources(descriptionBox, "descriptionBox");
			descriptionBox.Name = "descriptionBox";
			descriptionBox.ReadOnly = true;
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// titleBox
			// 
			resources.ApplyResources(titleBox, "titleBox");
			titleBox.Name = "titleBox";
			titleBox.ReadOnly = true;
			// 
			// label4
			// 
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			// 
			// errorProvider2
			// 
			errorProvider2.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			errorProvider2.ContainerControl = this;
			// 
			// RssInformationDialog
			// 
			AcceptButton = button2;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = button1;
			Controls.Add(descriptionBox);
			Controls.Add(label2);
			Controls.Add(titleBox);
			Controls.Add(label4);
			Controls.Add(button2);
			Controls.Add(button1);
			Controls.Add(urlBox);
			Controls.Add(label3);
			Controls.Add(nameBox);
			Controls.Add(label1);
			Controls.Add(edgeLabel1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RssInformationDialog";
			ShowIcon = false;
			ShowInTaskbar = false;
			((ISupportInitialize)errorProvider1).EndInit();
			((ISupportInitialize)errorProvider2).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
