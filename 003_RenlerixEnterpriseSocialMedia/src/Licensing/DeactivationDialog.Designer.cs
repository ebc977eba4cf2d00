using MivaTro.Enterprise.Infrastructure.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.Licensing
{
    partial class DeactivationDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button copyCodeButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button deactivationButton;
        private System.Windows.Forms.TextBox codeBox;
        private System.Windows.Forms.Label label1;
        private EdgeLabel edgeLabel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeactivationDialog));
            this.copyCodeButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.deactivationButton = new System.Windows.Forms.Button();
            this.codeBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edgeLabel1 = new EdgeLabel();
            this.SuspendLayout();
            // 
            // copyCodeButton
            // 
            resources.ApplyResources(this.copyCodeButton, "copyCodeButton");
            this.copyCodeButton.Name = "copyCodeButton";
            this.copyCodeButton.UseVisualStyleBackColor = true;
            this.copyCodeButton.Click += new System.EventHandler(this.CopyCodeButtonClick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Name = "label2";
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // deactivationButton
            // 
            resources.ApplyResources(this.deactivationButton, "deactivationButton");
            this.deactivationButton.Name = "deactivationButton";
            this.deactivationButton.UseVisualStyleBackColor = true;
            this.deactivationButton.Click += new System.EventHandler(this.DeactivationButtonClick);
            // 
            // codeBox
            // 
            resources.ApplyResources(this.codeBox, "codeBox");
            this.codeBox.Name = "codeBox";
            this.codeBox.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // edgeLabel1
            // 
            resources.ApplyResources(this.edgeLabel1, "edgeLabel1");
            this.edgeLabel1.Name = "edgeLabel1";
            // 
            // DeactivationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.edgeLabel1);
            this.Controls.Add(this.copyCodeButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.deactivationButton);
            this.Controls.Add(this.codeBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeactivationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
