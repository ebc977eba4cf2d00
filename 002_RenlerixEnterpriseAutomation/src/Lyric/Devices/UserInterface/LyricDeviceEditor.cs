/*
 * Binds one LyricDevice's settings to a WinForms control. Setting Object copies the device's
 * values into the controls. After that, each control's change handler writes its value straight
 * back to the device, so edits take effect at once, with no separate save step. Those handlers
 * read the device field, so they assume Object has been set first. The connection type selection
 * decides whether the network or the serial sub-editor is shown. Each change in a stacked
 * section's visibility recomputes this control's height, and a new name is checked against
 * DeviceManager for duplicates before it is stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Automation.UserInterface;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using MivaTro.Enterprise.Infrastructure.UserInterface.ControlAlignment;
using MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.UserInterface
{
    public partial class LyricDeviceEditor : UserControl, IObjectEditor<Device>
    {
        /// <summary>
        /// The four stacked sections whose visible heights are summed to size this control.
        /// </summary>
        readonly List<Control> containerControls;

        LyricDevice device;
        /// <summary>
        /// The name the device had when it was loaded, so that keeping that same name passes the
        /// duplicate check.
        /// </summary>
        string originalName;
        /// <summary>
        /// Kept so that ParentFormActivated can unsubscribe from the same form it subscribed to.
        /// </summary>
        Form parentForm;

        public LyricDeviceEditor()
        {
            InitializeComponent();

            this.nameLabel.Text = Properties.Resources.NameText;

            this.connectionLabel.Text = Properties.Resources.ConnectionText;
            this.messageMetadataLabel.Text = Properties.Resources.MessageMetadataText;
            this.enableMetadataRetrievalCheckBox.Text = Properties.Resources.EnableMetatdataRetrievalText;
            this.askBeforeOpeningMessageCheckBox.Text = Properties.Resources.AskBeforeOpeningMessageText;
            this.updateMessageNodesLabel.Text = Properties.Resources.UpdateMessageOptionsText;
            this.filterLabel.Text = Properties.Resources.FilterText;
            this.templatesCheckBox.Text = Properties.Resources.TemplatesText;
            this.imagesCheckBox.Text = Properties.Resources.ImagesText;
            this.moviesCheckBox.Text = Properties.Resources.MoviesText;
            this.texturesCheckBox.Text = Properties.Resources.TexturesText;
            this.frameBufferLabel.Text = Properties.Resources.FrameBufferText;
            this.availableFrameBuffersLabel.Text = Properties.Resources.AvailableFrameBuffersText;

            // Every enum value becomes a combo item, so later SelectedItem assignments can match a
            // boxed enum value through Equals.
            foreach (OutgoingConnectionType outgoingConnectionType in Enum.GetValues(typeof(OutgoingConnectionType)))
                this.connectionTypeComboBox.Items.Add(outgoingConnectionType);

            foreach (FrameBufferType frameBufferType in Enum.GetValues(typeof(FrameBufferType)))
                this.frameBufferComboBox.Items.Add(frameBufferType);

            // Both connection editors offer the same two choices: the platform default encoding
            // and UTF-16 (Encoding.Unicode).
            this.outgoingNetworkConnectionEditor.Encodings = new[] { Encoding.Default, Encoding.Unicode };
            this.outgoingSerialConnectionEditor.Encodings = new[] { Encoding.Default, Encoding.Unicode };
            this.outgoingNetworkConnectionEditor.ReadOnlyPort = true;

            foreach (TemplateFilterOptions templateFilterOptions in Enum.GetValues(typeof(TemplateFilterOptions)))
                this.filterComboBox.Items.Add(templateFilterOptions);

            this.containerControls = new List<Control>
            {
                topPanel,
                outgoingNetworkConnectionEditor,
                outgoingSerialConnectionEditor,
                bottomPanel
            };

            // Section visibility and the frame buffer limit come from global DeviceManager
            // settings and are read once, at construction. The Maximum assigned here replaces the
            // designer's value of 4.
            this.bottomPanel.Visible = DeviceManager.Instance.ShowLyricBottomPanel;
            this.frameBufferPanel.Visible = !DeviceManager.Instance.HideLyricFrameBufferPanel;
            this.availableFrameBufferPanel.Visible = !DeviceManager.Instance.HideLyricAvailableFrameBufferPanel;
            this.availableFrameBuffersNumericUpDown.Maximum = DeviceManager.Instance.MaximumAvailableFrameBuffers;
        }

        /// <summary>
        /// The getter unboxes SelectedItem, so it fails while no item is selected. The setter's
        /// SelectedItem assignment raises SelectedIndexChanged if the index changes.
        /// </summary>
        private OutgoingConnectionType ConnectionType
        {
            get { return (OutgoingConnectionType)this.connectionTypeComboBox.SelectedItem; }
            set
            {
                this.connectionTypeComboBox.SelectedItem = value;
                this.UpdateConnectionEditor();
            }
        }

        #region IObjectEditor<Device> members

        public Device Object
        {
            get { return this.device; }

            set
            {
                // A null or non-Lyric value is ignored, and the previously loaded device stays in
                // place.
                if (value is LyricDevice == false)
                    return;

                this.device = value as LyricDevice;
                this.originalName = this.nameTextBox.Text = this.device.Name;

                // The handler is detached so that loading does not write the connection type back
                // to the device or refresh the connection editor a second time.
                this.connectionTypeComboBox.SelectedIndexChanged -= new EventHandler(this.ConnectionTypeComboBoxSelectedIndexChanged);
                this.ConnectionType = this.device.ConnectionType;
                this.connectionTypeComboBox.SelectedIndexChanged += new EventHandler(this.ConnectionTypeComboBoxSelectedIndexChanged);

                // Each Checked change raises its handler, which writes the same value back to the
                // device. Setting enableMetadataRetrievalCheckBox also updates whether
                // askBeforeOpeningMessageCheckBox is enabled.
                this.enableMetadataRetrievalCheckBox.Checked = this.device.EnableMetadataRetrieval;
                this.askBeforeOpeningMessageCheckBox.Checked = this.device.AskBeforeOpeningMessage;
                this.templatesCheckBox.Checked = this.device.ShowTemplates;
                this.filterComboBox.SelectedItem = this.device.TemplateFilterOptions;
                this.imagesCheckBox.Checked = this.device.ShowImages;
                this.moviesCheckBox.Checked = this.device.ShowMovies;
                this.texturesCheckBox.Checked = this.device.ShowTextures;

                // A frame buffer value that is not among the enum items falls back to the first
                // item. The resulting SelectedIndexChanged stores that item on the device.
                if (this.frameBufferComboBox.Items.Contains(this.device.FrameBuffer))
                    this.frameBufferComboBox.SelectedItem = this.device.FrameBuffer;
                else if (this.frameBufferComboBox.Items.Count > 0)
                    this.frameBufferComboBox.SelectedIndex = 0;

                // An out-of-range count resets to 1 rather than being clamped. For example, a
                // stored 6 with Maximum 4 shows 1, and the ValueChanged handler then writes 1 back
                // to the device.
                this.availableFrameBuffersNumericUpDown.Value = this.device.AvailableFrameBuffers > 0 && this.device.AvailableFrameBuffers <= this.availableFrameBuffersNumericUpDown.Maximum ?
                    this.device.AvailableFrameBuffers : 1;
            }
        }

        Image IObjectEditor<Device>.ObjectImage
        {
            // Returns the device's 32-size image, or null before a device is loaded.
            get { return this.device == null ? null : this.device.GetImage(32); }
        }

        string IObjectEditor<Device>.ObjectName
        {
            // Fills DevicePattern with the device's Type, or with "Lyric" when no device is
            // loaded.
            get
            {
                var pattern = Properties.Resources.DevicePattern;
                var deviceType = "Lyric";

                if (this.device != null)
                    deviceType = this.device.Type;

                return string.Format(pattern, deviceType);
            }
        }

        bool IObjectEditor<Device>.ValidateObject()
        {
            // Always succeeds here, because the name check runs in NameTextBoxValidating instead.
            return true;
        }

        #endregion

        private void AskBeforeOpeningMessageCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            this.device.AskBeforeOpeningMessage = this.askBeforeOpeningMessageCheckBox.Checked;
        }

        private void AvailableFrameBuffersNumericUpDownValueChanged(object sender, EventArgs e)
        {
            this.device.AvailableFrameBuffers = (int)this.availableFrameBuffersNumericUpDown.Value;
        }

        private void ConnectionTypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            this.device.ConnectionType = this.ConnectionType;
            this.UpdateConnectionEditor();
        }

        private void ContainerControlVisibleChanged(object sender, EventArgs e)
        {
            // Only visible sections count. For example, top 85, network 100 and bottom 243 give
            // 428 when the serial editor is hidden.
            var height = 0;

            foreach (Control control in this.containerControls)
                if (control.Visible)
                    height += control.Height;

            this.Height = height;
        }

        private void EnableMetadataRetrievalCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            this.device.EnableMetadataRetrieval = this.enableMetadataRetrievalCheckBox.Checked;
            // Unchecking disables the ask-before-opening option but leaves its stored value on the
            // device unchanged.
            this.askBeforeOpeningMessageCheckBox.Enabled = this.enableMetadataRetrievalCheckBox.Checked;
        }

        private void FilterComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            this.device.TemplateFilterOptions = (TemplateFilterOptions)this.filterComboBox.SelectedItem;
        }

        private void FrameBufferComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            this.device.FrameBuffer = (FrameBufferType)this.frameBufferComboBox.SelectedItem;
        }

        private void ImagesCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            this.device.ShowImages = this.imagesCheckBox.Checked;
        }

        private void LyricDeviceEditorLoad(object sender, EventArgs e)
        {
            // Runs on Load, after the constructor has replaced the label texts with resource
            // strings, so the layout reflects the final text.
            this.AlignColumns(this.nameLabel, this.nameTextBox);
            this.AdjustWidthForControls();
        }

        private void LyricDeviceEditorParentChanged(object sender, EventArgs e)
        {
            // FindForm returns null while the control is not on a form. Each parent change that
            // does find a form adds another Activated subscription.
            this.parentForm = this.FindForm();
            if (this.parentForm != null)
                this.parentForm.Activated += new EventHandler(this.ParentFormActivated);
        }

        private void MoviesCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            this.device.ShowMovies = this.moviesCheckBox.Checked;
        }

        private void NameTextBoxValidated(object sender, EventArgs e)
        {
            this.device.Name = this.nameTextBox.Text;
        }

        private void NameTextBoxValidating(object sender, CancelEventArgs e)
        {
            var name = this.nameTextBox.Text;

            // The name is rejected only when another device already uses it. The device's own
            // original name stays allowed.
            if (DeviceManager.Instance.FindDevice(name) != null && name != this.originalName)
            {
                this.errorProvider1.SetError(this.nameTextBox, string.Format(Properties.Resources.NameAlreadyInUse, name));
                // Cancelling keeps focus in the text box and skips Validated, so device.Name keeps
                // its previous value until the name is accepted.
                e.Cancel = true;
                return;
            }

            this.errorProvider1.Clear();
        }

        private void ParentFormActivated(object sender, EventArgs e)
        {
            this.nameTextBox.Focus();
            // Runs once: focus goes to the name box on first activation, then the handler removes
            // itself. A new delegate instance still removes it, because delegates with the same
            // target and method compare equal.
            this.parentForm.Activated -= new EventHandler(this.ParentFormActivated);
        }

        private void TemplatesCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            this.device.ShowTemplates = this.templatesCheckBox.Checked;
        }

        private void TexturesCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            this.device.ShowTextures = this.texturesCheckBox.Checked;
        }

        private void UpdateConnectionEditor()
        {
            // The sub-editor that receives an object depends on the connection's runtime type. A
            // connection of any other type loads neither editor.
            if (device.Connection is OutgoingNetworkConnection)
            {
                this.outgoingNetworkConnectionEditor.Object = (OutgoingNetworkConnection)device.Connection;
            }
            else if (device.Connection is OutgoingSerialConnection)
            {
                this.outgoingSerialConnectionEditor.Object = (OutgoingSerialConnection)device.Connection;
            }

            // Visibility follows the combo selection. Each Visible change raises
            // ContainerControlVisibleChanged, which recomputes the height.
            var currentConnectionType = ConnectionType;
            this.outgoingNetworkConnectionEditor.Visible = currentConnectionType == OutgoingConnectionType.Network;
            this.outgoingSerialConnectionEditor.Visible = currentConnectionType == OutgoingConnectionType.Serial;
        }
    }
}
