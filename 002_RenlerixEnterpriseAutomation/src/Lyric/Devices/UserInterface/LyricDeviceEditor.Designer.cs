namespace Renlerix.Enterprise.Automation.Lyric.Devices.UserInterface
{
    partial class LyricDeviceEditor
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.propertiesLabel = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.connectionTypeComboBox = new System.Windows.Forms.ComboBox();
            this.connectionLabel = new System.Windows.Forms.Label();
            this.messageMetadataLabel = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.askBeforeOpeningMessageCheckBox = new System.Windows.Forms.CheckBox();
            this.enableMetadataRetrievalCheckBox = new System.Windows.Forms.CheckBox();
            this.nodesLabel = new System.Windows.Forms.Label();
            this.filterComboBox = new System.Windows.Forms.ComboBox();
            this.filterLabel = new System.Windows.Forms.Label();
            this.texturesCheckBox = new System.Windows.Forms.CheckBox();
            this.moviesCheckBox = new System.Windows.Forms.CheckBox();
            this.imagesCheckBox = new System.Windows.Forms.CheckBox();
            this.templatesCheckBox = new System.Windows.Forms.CheckBox();
            this.updateMessageNodesLabel = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.frameBufferPanel = new System.Windows.Forms.Panel();
            this.frameBufferComboBox = new System.Windows.Forms.ComboBox();
            this.frameBufferLabel = new System.Windows.Forms.Label();
            this.availableFrameBufferPanel = new System.Windows.Forms.Panel();
            this.availableFrameBuffersNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.availableFrameBuffersLabel = new System.Windows.Forms.Label();
            this.outgoingSerialConnectionEditor = new Renlerix.Enterprise.Automation.Automation.UserInterface.OutgoingSerialConnectionEditor();
            this.outgoingNetworkConnectionEditor = new Renlerix.Enterprise.Automation.Automation.UserInterface.OutgoingNetworkConnectionEditor();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.frameBufferPanel.SuspendLayout();
            this.availableFrameBufferPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.availableFrameBuffersNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // propertiesLabel
            // 
            this.propertiesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.propertiesLabel.BackColor = System.Drawing.SystemColors.Control;
            this.propertiesLabel.Location = new System.Drawing.Point(6, 12);
            this.propertiesLabel.Margin = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.propertiesLabel.Name = "propertiesLabel";
            this.propertiesLabel.Size = new System.Drawing.Size(315, 13);
            this.propertiesLabel.TabIndex = 2;
            this.propertiesLabel.Text = "Properties";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(79, 34);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(188, 20);
            this.nameTextBox.TabIndex = 0;
            this.nameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NameTextBoxValidating);
            this.nameTextBox.Validated += new System.EventHandler(this.NameTextBoxValidated);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 37);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(12, 0, 3, 0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(35, 13);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.Text = "Name";
            // 
            // connectionTypeComboBox
            // 
            this.connectionTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.connectionTypeComboBox.FormattingEnabled = true;
            this.connectionTypeComboBox.Location = new System.Drawing.Point(79, 60);
            this.connectionTypeComboBox.Name = "connectionTypeComboBox";
            this.connectionTypeComboBox.Size = new System.Drawing.Size(118, 21);
            this.connectionTypeComboBox.TabIndex = 1;
            this.connectionTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.ConnectionTypeComboBoxSelectedIndexChanged);
            // 
            // connectionLabel
            // 
            this.connectionLabel.AutoSize = true;
            this.connectionLabel.Location = new System.Drawing.Point(12, 63);
            this.connectionLabel.Margin = new System.Windows.Forms.Padding(12, 0, 3, 0);
            this.connectionLabel.Name = "connectionLabel";
            this.connectionLabel.Size = new System.Drawing.Size(61, 13);
            this.connectionLabel.TabIndex = 4;
            this.connectionLabel.Text = "Connection";
            // 
            // messageMetadataLabel
            // 
            this.messageMetadataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.messageMetadataLabel.BackColor = System.Drawing.SystemColors.Control;
            this.messageMetadataLabel.Location = new System.Drawing.Point(6, 15);
            this.messageMetadataLabel.Margin = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.messageMetadataLabel.Name = "messageMetadataLabel";
            this.messageMetadataLabel.Size = new System.Drawing.Size(315, 13);
            this.messageMetadataLabel.TabIndex = 5;
            this.messageMetadataLabel.Text = "Message Metadata";
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.propertiesLabel);
            this.topPanel.Controls.Add(this.nameLabel);
            this.topPanel.Controls.Add(this.nameTextBox);
            this.topPanel.Controls.Add(this.connectionTypeComboBox);
            this.topPanel.Controls.Add(this.connectionLabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(327, 85);
            this.topPanel.TabIndex = 0;
            this.topPanel.VisibleChanged += new System.EventHandler(this.ContainerControlVisibleChanged);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.askBeforeOpeningMessageCheckBox);
            this.bottomPanel.Controls.Add(this.enableMetadataRetrievalCheckBox);
            this.bottomPanel.Controls.Add(this.nodesLabel);
            this.bottomPanel.Controls.Add(this.filterComboBox);
            this.bottomPanel.Controls.Add(this.filterLabel);
            this.bottomPanel.Controls.Add(this.texturesCheckBox);
            this.bottomPanel.Controls.Add(this.moviesCheckBox);
            this.bottomPanel.Controls.Add(this.imagesCheckBox);
            this.bottomPanel.Controls.Add(this.templatesCheckBox);
            this.bottomPanel.Controls.Add(this.updateMessageNodesLabel);
            this.bottomPanel.Controls.Add(this.messageMetadataLabel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomPanel.Location = new System.Drawing.Point(0, 425);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(327, 243);
            this.bottomPanel.TabIndex = 3;
            this.bottomPanel.VisibleChanged += new System.EventHandler(this.ContainerControlVisibleChanged);
            // 
            // askBeforeOpeningMessageCheckBox
            // 
            this.askBeforeOpeningMessageCheckBox.AutoSize = true;
            this.askBeforeOpeningMessageCheckBox.Enabled = false;
            this.askBeforeOpeningMessageCheckBox.Location = new System.Drawing.Point(79, 60);
            this.askBeforeOpeningMessageCheckBox.Name = "askBeforeOpeningMessageCheckBox";
            this.askBeforeOpeningMessageCheckBox.Size = new System.Drawing.Size(167, 17);
            this.askBeforeOpeningMessageCheckBox.TabIndex = 1;
            this.askBeforeOpeningMessageCheckBox.Text = "Ask Before Opening Message";
            this.askBeforeOpeningMessageCheckBox.UseVisualStyleBackColor = true;
            this.askBeforeOpeningMessageCheckBox.CheckedChanged += new System.EventHandler(this.AskBeforeOpeningMessageCheckBoxCheckedChanged);
            // 
            // enableMetadataRetrievalCheckBox
            // 
            this.enableMetadataRetrievalCheckBox.AutoSize = true;
            this.enableMetadataRetrievalCheckBox.Location = new System.Drawing.Point(79, 37);
            this.enableMetadataRetrievalCheckBox.Name = "enableMetadataRetrievalCheckBox";
            this.enableMetadataRetrievalCheckBox.Size = new System.Drawing.Size(152, 17);
            this.enableMetadataRetrievalCheckBox.TabIndex = 0;
            this.enableMetadataRetrievalCheckBox.Text = "Enable Metadata Retrieval";
            this.enableMetadataRetrievalCheckBox.UseVisualStyleBackColor = true;
            this.enableMetadataRetrievalCheckBox.CheckedChanged += new System.EventHandler(this.EnableMetadataRetrievalCheckBoxCheckedChanged);
            // 
            // nodesLabel
            // 
            this.nodesLabel.AutoSize = true;
            this.nodesLabel.Location = new System.Drawing.Point(12, 143);
            this.nodesLabel.Margin = new System.Windows.Forms.Padding(12, 0, 3, 0);
            this.nodesLabel.Name = "nodesLabel";
            this.nodesLabel.Size = new System.Drawing.Size(38, 13);
            this.nodesLabel.TabIndex = 8;
            this.nodesLabel.Text = "Nodes";
            // 
            // filterComboBox
            // 
            this.filterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterComboBox.FormattingEnabled = true;
            this.filterComboBox.Location = new System.Drawing.Point(79, 115);
            this.filterComboBox.Name = "filterComboBox";
            this.filterComboBox.Size = new System.Drawing.Size(184, 21);
            this.filterComboBox.TabIndex = 2;
            this.filterComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterComboBoxSelectedIndexChanged);
            // 
            // filterLabel
            // 
            this.filterLabel.AutoSize = true;
            this.filterLabel.Location = new System.Drawing.Point(12, 117);
            this.filterLabel.Margin = new System.Windows.Forms.Padding(12, 0, 3, 0);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(29, 13);
            this.filterLabel.TabIndex = 7;
            this.filterLabel.Text = "Filter";
            // 
            // texturesCheckBox
            // 
            this.texturesCheckBox.AutoSize = true;
            this.texturesCheckBox.Location = new System.Drawing.Point(79, 211);
            this.texturesCheckBox.Name = "texturesCheckBox";
            this.texturesCheckBox.Size = new System.Drawing.Size(67, 17);
            this.texturesCheckBox.TabIndex = 17;
            this.texturesCheckBox.Text = "Textures";
            this.texturesCheckBox.UseVisualStyleBackColor = true;
            this.texturesCheckBox.CheckedChanged += new System.EventHandler(this.TexturesCheckBoxCheckedChanged);
            // 
            // moviesCheckBox
            // 
            this.moviesCheckBox.AutoSize = true;
            this.moviesCheckBox.Location = new System.Drawing.Point(79, 188);
            this.moviesCheckBox.Name = "moviesCheckBox";
            this.moviesCheckBox.Size = new System.Drawing.Size(60, 17);
            this.moviesCheckBox.TabIndex = 15;
            this.moviesCheckBox.Text = "Movies";
            this.moviesCheckBox.UseVisualStyleBackColor = true;
            this.moviesCheckBox.CheckedChanged += new System.EventHandler(this.MoviesCheckBoxCheckedChanged);
            // 
            // imagesCheckBox
            // 
            this.imagesCheckBox.AutoSize = true;
            this.imagesCheckBox.Location = new System.Drawing.Point(79, 165);
            this.imagesCheckBox.Name = "imagesCheckBox";
            this.imagesCheckBox.Size = new System.Drawing.Size(60, 17);
            this.imagesCheckBox.TabIndex = 4;
            this.imagesCheckBox.Text = "Images";
            this.imagesCheckBox.UseVisualStyleBackColor = true;
            this.imagesCheckBox.CheckedChanged += new System.EventHandler(this.ImagesCheckBoxCheckedChanged);
            // 
            // templatesCheckBox
            // 
            this.templatesCheckBox.AutoSize = true;
            this.templatesCheckBox.Location = new System.Drawing.Point(79, 142);
            this.templatesCheckBox.Name = "templatesCheckBox";
            this.templatesCheckBox.Size = new System.Drawing.Size(75, 17);
            this.templatesCheckBox.TabIndex = 3;
            this.templatesCheckBox.Text = "Templates";
            this.templatesCheckBox.UseVisualStyleBackColor = true;
            this.templatesCheckBox.CheckedChanged += new System.EventHandler(this.TemplatesCheckBoxCheckedChanged);
            // 
            // updateMessageNodesLabel
            // 
            this.updateMessageNodesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.updateMessageNodesLabel.BackColor = System.Drawing.SystemColors.Control;
            this.updateMessageNodesLabel.Location = new System.Drawing.Point(6, 92);
            this.updateMessageNodesLabel.Margin = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.updateMessageNodesLabel.Name = "updateMessageNodesLabel";
            this.updateMessageNodesLabel.Size = new System.Drawing.Size(315, 13);
            this.updateMessageNodesLabel.TabIndex = 6;
            this.updateMessageNodesLabel.Text = "Update Message Options";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // frameBufferPanel
            // 
            this.frameBufferPanel.Controls.Add(this.frameBufferComboBox);
            this.frameBufferPanel.Controls.Add(this.frameBufferLabel);
            this.frameBufferPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.frameBufferPanel.Location = new System.Drawing.Point(0, 396);
            this.frameBufferPanel.Name = "frameBufferPanel";
            this.frameBufferPanel.Size = new System.Drawing.Size(327, 29);
            this.frameBufferPanel.TabIndex = 4;
            // 
            // frameBufferComboBox
            // 
            this.frameBufferComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.frameBufferComboBox.FormattingEnabled = true;
            this.frameBufferComboBox.Location = new System.Drawing.Point(79, 5);
            this.frameBufferComboBox.Name = "frameBufferComboBox";
            this.frameBufferComboBox.Size = new System.Drawing.Size(118, 21);
            this.frameBufferComboBox.TabIndex = 8;
            this.frameBufferComboBox.SelectedIndexChanged += new System.EventHandler(this.FrameBufferComboBoxSelectedIndexChanged);
            // 
            // frameBufferLabel
            // 
            this.frameBufferLabel.AutoSize = true;
            this.frameBufferLabel.Location = new System.Drawing.Point(12, 8);
            this.frameBufferLabel.Name = "frameBufferLabel";
            this.frameBufferLabel.Size = new System.Drawing.Size(67, 13);
            this.frameBufferLabel.TabIndex = 7;
            this.frameBufferLabel.Text = "Frame Buffer";
            // 
            // availableFrameBufferPanel
            // 
            this.availableFrameBufferPanel.Controls.Add(this.availableFrameBuffersNumericUpDown);
            this.availableFrameBufferPanel.Controls.Add(this.availableFrameBuffersLabel);
            this.availableFrameBufferPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.availableFrameBufferPanel.Location = new System.Drawing.Point(0, 368);
            this.availableFrameBufferPanel.Name = "availableFrameBufferPanel";
            this.availableFrameBufferPanel.Size = new System.Drawing.Size(327, 28);
            this.availableFrameBufferPanel.TabIndex = 5;
            // 
            // availableFrameBuffersNumericUpDown
            // 
            this.availableFrameBuffersNumericUpDown.Location = new System.Drawing.Point(79, 6);
            this.availableFrameBuffersNumericUpDown.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.availableFrameBuffersNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.availableFrameBuffersNumericUpDown.Name = "availableFrameBuffersNumericUpDown";
            this.availableFrameBuffersNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.availableFrameBuffersNumericUpDown.TabIndex = 1;
            this.availableFrameBuffersNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.availableFrameBuffersNumericUpDown.ValueChanged += new System.EventHandler(this.AvailableFrameBuffersNumericUpDownValueChanged);
            // 
            // availableFrameBuffersLabel
            // 
            this.availableFrameBuffersLabel.AutoSize = true;
            this.availableFrameBuffersLabel.Location = new System.Drawing.Point(12, 8);
            this.availableFrameBuffersLabel.Name = "availableFrameBuffersLabel";
            this.availableFrameBuffersLabel.Size = new System.Drawing.Size(118, 13);
            this.availableFrameBuffersLabel.TabIndex = 0;
            this.availableFrameBuffersLabel.Text = "Available Frame Buffers";
            // 
            // outgoingSerialConnectionEditor
            // 
            this.outgoingSerialConnectionEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.outgoingSerialConnectionEditor.Location = new System.Drawing.Point(0, 185);
            this.outgoingSerialConnectionEditor.Name = "outgoingSerialConnectionEditor";
            this.outgoingSerialConnectionEditor.Size = new System.Drawing.Size(327, 183);
            this.outgoingSerialConnectionEditor.TabIndex = 2;
            this.outgoingSerialConnectionEditor.VisibleChanged += new System.EventHandler(this.ContainerControlVisibleChanged);
            // 
            // outgoingNetworkConnectionEditor
            // 
            this.outgoingNetworkConnectionEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.outgoingNetworkConnectionEditor.Location = new System.Drawing.Point(0, 85);
            this.outgoingNetworkConnectionEditor.Name = "outgoingNetworkConnectionEditor";
            this.outgoingNetworkConnectionEditor.Size = new System.Drawing.Size(327, 100);
            this.outgoingNetworkConnectionEditor.TabIndex = 1;
            this.outgoingNetworkConnectionEditor.VisibleChanged += new System.EventHandler(this.ContainerControlVisibleChanged);
            // 
            // LyricDeviceEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.frameBufferPanel);
            this.Controls.Add(this.availableFrameBufferPanel);
            this.Controls.Add(this.outgoingSerialConnectionEditor);
            this.Controls.Add(this.outgoingNetworkConnectionEditor);
            this.Controls.Add(this.topPanel);
            this.Name = "LyricDeviceEditor";
            this.Size = new System.Drawing.Size(327, 681);
            this.Load += new System.EventHandler(this.LyricDeviceEditorLoad);
            this.ParentChanged += new System.EventHandler(this.LyricDeviceEditorParentChanged);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.frameBufferPanel.ResumeLayout(false);
            this.frameBufferPanel.PerformLayout();
            this.availableFrameBufferPanel.ResumeLayout(false);
            this.availableFrameBufferPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.availableFrameBuffersNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel propertiesLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.ComboBox connectionTypeComboBox;
        private System.Windows.Forms.Label connectionLabel;
        private Renlerix.Enterprise.Automation.Automation.UserInterface.OutgoingNetworkConnectionEditor outgoingNetworkConnectionEditor;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel messageMetadataLabel;
        private System.Windows.Forms.Panel topPanel;
        private Renlerix.Enterprise.Automation.Automation.UserInterface.OutgoingSerialConnectionEditor outgoingSerialConnectionEditor;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.CheckBox moviesCheckBox;
        private System.Windows.Forms.CheckBox imagesCheckBox;
        private System.Windows.Forms.CheckBox templatesCheckBox;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel updateMessageNodesLabel;
        private System.Windows.Forms.CheckBox texturesCheckBox;
        private System.Windows.Forms.Label filterLabel;
        private System.Windows.Forms.Label nodesLabel;
        private System.Windows.Forms.ComboBox filterComboBox;
        private System.Windows.Forms.CheckBox enableMetadataRetrievalCheckBox;
        private System.Windows.Forms.CheckBox askBeforeOpeningMessageCheckBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel frameBufferPanel;
        private System.Windows.Forms.ComboBox frameBufferComboBox;
        private System.Windows.Forms.Label frameBufferLabel;
        private System.Windows.Forms.Panel availableFrameBufferPanel;
        private System.Windows.Forms.NumericUpDown availableFrameBuffersNumericUpDown;
        private System.Windows.Forms.Label availableFrameBuffersLabel;
    }
}
