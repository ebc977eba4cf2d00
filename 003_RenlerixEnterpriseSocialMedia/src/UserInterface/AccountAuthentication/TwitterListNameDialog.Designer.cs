namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
    partial class TwitterListNameDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TwitterListNameDialog));
            this.edgeLabel1 = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listUrlTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.listOwnerTextBox = new System.Windows.Forms.TextBox();
            this.listNameTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.listUrlProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.authenticatorComboBox = new System.Windows.Forms.ComboBox();
            this.listNameProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.listOwnerProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.listUrlProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listNameProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listOwnerProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // edgeLabel1
            // 
            resources.ApplyResources(this.edgeLabel1, "edgeLabel1");
            this.listOwnerProvider.SetError(this.edgeLabel1, resources.GetString("edgeLabel1.Error"));
            this.listNameProvider.SetError(this.edgeLabel1, resources.GetString("edgeLabel1.Error1"));
            this.listUrlProvider.SetError(this.edgeLabel1, resources.GetString("edgeLabel1.Error2"));
            this.listNameProvider.SetIconAlignment(this.edgeLabel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edgeLabel1.IconAlignment"))));
            this.listUrlProvider.SetIconAlignment(this.edgeLabel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edgeLabel1.IconAlignment1"))));
            this.listOwnerProvider.SetIconAlignment(this.edgeLabel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edgeLabel1.IconAlignment2"))));
            this.listNameProvider.SetIconPadding(this.edgeLabel1, ((int)(resources.GetObject("edgeLabel1.IconPadding"))));
            this.listUrlProvider.SetIconPadding(this.edgeLabel1, ((int)(resources.GetObject("edgeLabel1.IconPadding1"))));
            this.listOwnerProvider.SetIconPadding(this.edgeLabel1, ((int)(resources.GetObject("edgeLabel1.IconPadding2"))));
            this.edgeLabel1.Name = "edgeLabel1";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.listOwnerProvider.SetError(this.button2, resources.GetString("button2.Error"));
            this.listNameProvider.SetError(this.button2, resources.GetString("button2.Error1"));
            this.listUrlProvider.SetError(this.button2, resources.GetString("button2.Error2"));
            this.listUrlProvider.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment"))));
            this.listNameProvider.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment1"))));
            this.listOwnerProvider.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.button2, ((int)(resources.GetObject("button2.IconPadding"))));
            this.listUrlProvider.SetIconPadding(this.button2, ((int)(resources.GetObject("button2.IconPadding1"))));
            this.listNameProvider.SetIconPadding(this.button2, ((int)(resources.GetObject("button2.IconPadding2"))));
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.Button2Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.CausesValidation = false;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.listOwnerProvider.SetError(this.button1, resources.GetString("button1.Error"));
            this.listNameProvider.SetError(this.button1, resources.GetString("button1.Error1"));
            this.listUrlProvider.SetError(this.button1, resources.GetString("button1.Error2"));
            this.listUrlProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment"))));
            this.listNameProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment1"))));
            this.listOwnerProvider.SetIconAlignment(this.button1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button1.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.button1, ((int)(resources.GetObject("button1.IconPadding"))));
            this.listUrlProvider.SetIconPadding(this.button1, ((int)(resources.GetObject("button1.IconPadding1"))));
            this.listNameProvider.SetIconPadding(this.button1, ((int)(resources.GetObject("button1.IconPadding2"))));
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.listUrlProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.listOwnerProvider.SetError(this.label1, resources.GetString("label1.Error1"));
            this.listNameProvider.SetError(this.label1, resources.GetString("label1.Error2"));
            this.listOwnerProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.listNameProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment1"))));
            this.listUrlProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.listNameProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding1"))));
            this.listUrlProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding2"))));
            this.label1.Name = "label1";
            // 
            // listUrlTextBox
            // 
            resources.ApplyResources(this.listUrlTextBox, "listUrlTextBox");
            this.listOwnerProvider.SetError(this.listUrlTextBox, resources.GetString("listUrlTextBox.Error"));
            this.listUrlProvider.SetError(this.listUrlTextBox, resources.GetString("listUrlTextBox.Error1"));
            this.listNameProvider.SetError(this.listUrlTextBox, resources.GetString("listUrlTextBox.Error2"));
            this.listOwnerProvider.SetIconAlignment(this.listUrlTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listUrlTextBox.IconAlignment"))));
            this.listUrlProvider.SetIconAlignment(this.listUrlTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listUrlTextBox.IconAlignment1"))));
            this.listNameProvider.SetIconAlignment(this.listUrlTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listUrlTextBox.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.listUrlTextBox, ((int)(resources.GetObject("listUrlTextBox.IconPadding"))));
            this.listNameProvider.SetIconPadding(this.listUrlTextBox, ((int)(resources.GetObject("listUrlTextBox.IconPadding1"))));
            this.listUrlProvider.SetIconPadding(this.listUrlTextBox, ((int)(resources.GetObject("listUrlTextBox.IconPadding2"))));
            this.listUrlTextBox.Name = "listUrlTextBox";
            this.listUrlTextBox.TextChanged += new System.EventHandler(this.ListUrlTextBoxTextChanged);
            this.listUrlTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ListUrlTextBoxValidating);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.listUrlProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.listOwnerProvider.SetError(this.label2, resources.GetString("label2.Error1"));
            this.listNameProvider.SetError(this.label2, resources.GetString("label2.Error2"));
            this.listOwnerProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.listNameProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment1"))));
            this.listUrlProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.listNameProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding1"))));
            this.listUrlProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding2"))));
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.listUrlProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.listOwnerProvider.SetError(this.label3, resources.GetString("label3.Error1"));
            this.listNameProvider.SetError(this.label3, resources.GetString("label3.Error2"));
            this.listOwnerProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.listNameProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment1"))));
            this.listUrlProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.listNameProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding1"))));
            this.listUrlProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding2"))));
            this.label3.Name = "label3";
            // 
            // listOwnerTextBox
            // 
            resources.ApplyResources(this.listOwnerTextBox, "listOwnerTextBox");
            this.listOwnerProvider.SetError(this.listOwnerTextBox, resources.GetString("listOwnerTextBox.Error"));
            this.listUrlProvider.SetError(this.listOwnerTextBox, resources.GetString("listOwnerTextBox.Error1"));
            this.listNameProvider.SetError(this.listOwnerTextBox, resources.GetString("listOwnerTextBox.Error2"));
            this.listOwnerProvider.SetIconAlignment(this.listOwnerTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listOwnerTextBox.IconAlignment"))));
            this.listUrlProvider.SetIconAlignment(this.listOwnerTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listOwnerTextBox.IconAlignment1"))));
            this.listNameProvider.SetIconAlignment(this.listOwnerTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listOwnerTextBox.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.listOwnerTextBox, ((int)(resources.GetObject("listOwnerTextBox.IconPadding"))));
            this.listNameProvider.SetIconPadding(this.listOwnerTextBox, ((int)(resources.GetObject("listOwnerTextBox.IconPadding1"))));
            this.listUrlProvider.SetIconPadding(this.listOwnerTextBox, ((int)(resources.GetObject("listOwnerTextBox.IconPadding2"))));
            this.listOwnerTextBox.Name = "listOwnerTextBox";
            this.listOwnerTextBox.TextChanged += new System.EventHandler(this.ListOwnerTextBoxTextChanged);
            // 
            // listNameTextBox
            // 
            resources.ApplyResources(this.listNameTextBox, "listNameTextBox");
            this.listOwnerProvider.SetError(this.listNameTextBox, resources.GetString("listNameTextBox.Error"));
            this.listUrlProvider.SetError(this.listNameTextBox, resources.GetString("listNameTextBox.Error1"));
            this.listNameProvider.SetError(this.listNameTextBox, resources.GetString("listNameTextBox.Error2"));
            this.listOwnerProvider.SetIconAlignment(this.listNameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listNameTextBox.IconAlignment"))));
            this.listUrlProvider.SetIconAlignment(this.listNameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listNameTextBox.IconAlignment1"))));
            this.listNameProvider.SetIconAlignment(this.listNameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listNameTextBox.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.listNameTextBox, ((int)(resources.GetObject("listNameTextBox.IconPadding"))));
            this.listNameProvider.SetIconPadding(this.listNameTextBox, ((int)(resources.GetObject("listNameTextBox.IconPadding1"))));
            this.listUrlProvider.SetIconPadding(this.listNameTextBox, ((int)(resources.GetObject("listNameTextBox.IconPadding2"))));
            this.listNameTextBox.Name = "listNameTextBox";
            this.listNameTextBox.TextChanged += new System.EventHandler(this.ListOwnerTextBoxTextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.listUrlProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.listOwnerProvider.SetError(this.label4, resources.GetString("label4.Error1"));
            this.listNameProvider.SetError(this.label4, resources.GetString("label4.Error2"));
            this.listOwnerProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.listNameProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment1"))));
            this.listUrlProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.listNameProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding1"))));
            this.listUrlProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding2"))));
            this.label4.Name = "label4";
            // 
            // listUrlProvider
            // 
            this.listUrlProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.listUrlProvider.ContainerControl = this;
            resources.ApplyResources(this.listUrlProvider, "listUrlProvider");
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.listUrlProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.listOwnerProvider.SetError(this.label5, resources.GetString("label5.Error1"));
            this.listNameProvider.SetError(this.label5, resources.GetString("label5.Error2"));
            this.listOwnerProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.listNameProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment1"))));
            this.listUrlProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.listNameProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding1"))));
            this.listUrlProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding2"))));
            this.label5.Name = "label5";
            // 
            // authenticatorComboBox
            // 
            resources.ApplyResources(this.authenticatorComboBox, "authenticatorComboBox");
            this.authenticatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listNameProvider.SetError(this.authenticatorComboBox, resources.GetString("authenticatorComboBox.Error"));
            this.listOwnerProvider.SetError(this.authenticatorComboBox, resources.GetString("authenticatorComboBox.Error1"));
            this.listUrlProvider.SetError(this.authenticatorComboBox, resources.GetString("authenticatorComboBox.Error2"));
            this.authenticatorComboBox.FormattingEnabled = true;
            this.listNameProvider.SetIconAlignment(this.authenticatorComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("authenticatorComboBox.IconAlignment"))));
            this.listUrlProvider.SetIconAlignment(this.authenticatorComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("authenticatorComboBox.IconAlignment1"))));
            this.listOwnerProvider.SetIconAlignment(this.authenticatorComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("authenticatorComboBox.IconAlignment2"))));
            this.listOwnerProvider.SetIconPadding(this.authenticatorComboBox, ((int)(resources.GetObject("authenticatorComboBox.IconPadding"))));
            this.listNameProvider.SetIconPadding(this.authenticatorComboBox, ((int)(resources.GetObject("authenticatorComboBox.IconPadding1"))));
            this.listUrlProvider.SetIconPadding(this.authenticatorComboBox, ((int)(resources.GetObject("authenticatorComboBox.IconPadding2"))));
            this.authenticatorComboBox.Name = "authenticatorComboBox";
            this.authenticatorComboBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.AuthenticatorComboBoxFormat);
            // 
            // listNameProvider
            // 
            this.listNameProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.listNameProvider.ContainerControl = this;
            resources.ApplyResources(this.listNameProvider, "listNameProvider");
            // 
            // listOwnerProvider
            // 
            this.listOwnerProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.listOwnerProvider.ContainerControl = this;
            resources.ApplyResources(this.listOwnerProvider, "listOwnerProvider");
            // 
            // TwitterListNameDialog
            // 
            this.AcceptButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.Controls.Add(this.authenticatorComboBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.listNameTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.listOwnerTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listUrlTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.edgeLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TwitterListNameDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.listUrlProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listNameProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listOwnerProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel edgeLabel1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox listUrlTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox listOwnerTextBox;
        private System.Windows.Forms.TextBox listNameTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ErrorProvider listUrlProvider;
        private System.Windows.Forms.ErrorProvider listNameProvider;
        private System.Windows.Forms.ErrorProvider listOwnerProvider;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox authenticatorComboBox;
    }
}
