namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
    partial class ShoutTabNameDialog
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
            this.edgeLabel1 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.tabLabel = new System.Windows.Forms.Label();
            this.tabComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // edgeLabel1
            // 
            this.edgeLabel1.Location = new System.Drawing.Point(9, 9);
            this.edgeLabel1.Name = "edgeLabel1";
            this.edgeLabel1.Size = new System.Drawing.Size(342, 20);
            this.edgeLabel1.Text = "Shout Tab";
            // 
            // tabLabel
            // 
            this.tabLabel.AutoSize = true;
            this.tabLabel.Location = new System.Drawing.Point(12, 41);
            this.tabLabel.Name = "tabLabel";
            this.tabLabel.Text = "Tab:";
            // 
            // tabComboBox
            // 
            this.tabComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tabComboBox.Location = new System.Drawing.Point(100, 38);
            this.tabComboBox.Name = "tabComboBox";
            this.tabComboBox.Size = new System.Drawing.Size(230, 21);
            this.tabComboBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(195, 72);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(276, 72);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ShoutTabNameDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(360, 104);
            this.Controls.Add(this.edgeLabel1);
            this.Controls.Add(this.tabLabel);
            this.Controls.Add(this.tabComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShoutTabNameDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Shout Tab";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel1;
        private System.Windows.Forms.Label tabLabel;
        private System.Windows.Forms.ComboBox tabComboBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
