/*
 * Edits a device's name and connection type and shows the matching embedded network or serial
 * connection editor; for a GenericDevice it also edits the terminator and reply options. The
 * Object setter loads values with the device detached, so the control handlers do not write back.
 * It records the original name, shows the generic panel only for a GenericDevice, then attaches
 * the device and picks the connection editor. Changing the connection type writes it to the device
 * and refreshes which embedded editor is shown and what it edits. ValidateObject checks the name
 * against DeviceManager.Instance.
 */
namespace Renlerix.Enterprise.Automation.Devices.UserInterface
{
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Renlerix.Enterprise.Automation.Automation.Connections;
    using Renlerix.Enterprise.Automation.Automation.UserInterface;
    using Renlerix.Enterprise.Automation.Properties;
    using MivaTro.Enterprise.Infrastructure.Resources;
    using MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor;

    /// <summary>
    /// Edits any device: its name and connection, and for a GenericDevice its terminator, whether
    /// the terminator is added and whether a reply is awaited.
    /// </summary>
    public class GenericDeviceEditor : UserControl, IObjectEditor<Device>
    {
        #region Fields

        private readonly CheckBox addTerminatorCheckBox = new CheckBox { AutoSize = true };

        /// <summary>
        /// Holds every OutgoingConnectionType value, so the device's type can always be selected.
        /// </summary>
        private readonly ComboBox connectionTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 118 };

        /// <summary>
        /// Shows the duplicate-name error next to the name box.
        /// </summary>
        private readonly ErrorProvider errorProvider = new ErrorProvider();

        /// <summary>
        /// Holds the terminator, add-terminator and wait-for-response rows. It is hidden unless the
        /// device is a GenericDevice.
        /// </summary>
        private readonly TableLayoutPanel genericPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(9, 3, 3, 3) };

        private readonly TextBox nameTextBox = new TextBox { Width = 188 };

        /// <summary>
        /// Both connection editors stay in the control tree, and UpdateConnectionEditor shows at
        /// most one of them.
        /// </summary>
        private readonly OutgoingNetworkConnectionEditor networkEditor = new OutgoingNetworkConnectionEditor { Dock = DockStyle.Top };

        private readonly OutgoingSerialConnectionEditor serialEditor = new OutgoingSerialConnectionEditor { Dock = DockStyle.Top };

        private readonly TextBox terminatorTextBox = new TextBox { Width = 188 };

        private readonly TableLayoutPanel topPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(9, 9, 3, 3) };

        private readonly CheckBox waitForResponseCheckBox = new CheckBox { AutoSize = true };

        private Device device;

        /// <summary>
        /// The name the device had when loaded, so validation lets the device keep that name.
        /// </summary>
        private string originalName;

        #endregion

        #region Constructors

        public GenericDeviceEditor()
        {
            foreach (OutgoingConnectionType connectionType in Enum.GetValues(typeof(OutgoingConnectionType)))
            {
                this.connectionTypeComboBox.Items.Add(connectionType);
            }

            // Both embedded editors get their encoding lists before any connection is given to
            // them, so a connection's encoding can be selected.
            this.networkEditor.Encodings = new[] { Encoding.Default, Encoding.Unicode };
            this.serialEditor.Encodings = new[] { Encoding.Default, Encoding.Unicode };
            this.addTerminatorCheckBox.Text = Resources.AddTerminatorCheckBoxText;
            this.waitForResponseCheckBox.Text = Resources.WaitForResponseText;

            AddRow(this.topPanel, Resources.NameText, this.nameTextBox);
            AddRow(this.topPanel, Resources.ConnectionText, this.connectionTypeComboBox);
            AddRow(this.genericPanel, Resources.TerminatorText, this.terminatorTextBox);
            // The empty label keeps each checkbox in the second column.
            AddRow(this.genericPanel, string.Empty, this.addTerminatorCheckBox);
            AddRow(this.genericPanel, string.Empty, this.waitForResponseCheckBox);

            // Docked top controls stack from the last added, so the panels are added bottom first.
            this.Controls.Add(this.genericPanel);
            this.Controls.Add(this.serialEditor);
            this.Controls.Add(this.networkEditor);
            this.Controls.Add(this.topPanel);
            this.Size = new Size(327, 360);

            this.nameTextBox.TextChanged += (sender, e) => { if (this.device != null) this.device.Name = this.nameTextBox.Text; };
            this.connectionTypeComboBox.SelectedIndexChanged += this.ConnectionTypeComboBoxSelectedIndexChanged;
            // These three handlers write only to a GenericDevice. During loading the device is
            // null, so the is test also stops write-back.
            this.terminatorTextBox.TextChanged += (sender, e) => { if (this.device is GenericDevice) ((GenericDevice)this.device).Terminator = this.terminatorTextBox.Text; };
            this.addTerminatorCheckBox.CheckedChanged += (sender, e) => { if (this.device is GenericDevice) ((GenericDevice)this.device).AddTerminator = this.addTerminatorCheckBox.Checked; };
            this.waitForResponseCheckBox.CheckedChanged += (sender, e) => { if (this.device is GenericDevice) ((GenericDevice)this.device).WaitForResponse = this.waitForResponseCheckBox.Checked; };
        }

        #endregion

        #region Public Properties

        public Device Object
        {
            get
            {
                return this.device;
            }

            set
            {
                // Cleared so the assignments below do not write back. The type handler also
                // returns early while the device is null.
                this.device = null;
                // The original name is taken from the loaded value, before any edit.
                this.originalName = this.nameTextBox.Text = value.Name;
                // Selecting the type fires the type handler, but with the device still null it
                // does not change the connection.
                this.connectionTypeComboBox.SelectedItem = value.ConnectionType;

                var genericDevice = value as GenericDevice;
                // For a non-generic device the generic controls keep their old values, but they
                // are hidden and their handlers do not write.
                this.genericPanel.Visible = genericDevice != null;
                if (genericDevice != null)
                {
                    this.terminatorTextBox.Text = genericDevice.Terminator;
                    this.addTerminatorCheckBox.Checked = genericDevice.AddTerminator;
                    this.waitForResponseCheckBox.Checked = genericDevice.WaitForResponse;
                }

                // Attached before UpdateConnectionEditor, which reads this.device.Connection.
                this.device = value;
                this.UpdateConnectionEditor();
            }
        }

        public Image ObjectImage
        {
            get
            {
                // The device's 32-pixel image, or null before a device is loaded.
                return this.device == null ? null : this.device.GetImage(32);
            }
        }

        public string ObjectName
        {
            get
            {
                // Fills the pattern with the device's Type, or with the generic text before a
                // device is loaded.
                return string.Format(Resources.DevicePattern, this.device == null ? Resources.GenericText : this.device.Type);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// A name already used by another device is refused; the device may keep its own name.
        /// </summary>
        public bool ValidateObject()
        {
            var name = this.nameTextBox.Text;
            // Renaming to another device's existing name fails; keeping the loaded name passes
            // even though FindDevice then finds this same device.
            if (DeviceManager.Instance.FindDevice(name) != null && name != this.originalName)
            {
                this.errorProvider.SetError(this.nameTextBox, string.Format(Resources.NameAlreadyInUse, name));
                return false;
            }

            this.errorProvider.Clear();
            return true;
        }

        #endregion

        #region Methods

        private static void AddRow(TableLayoutPanel panel, string text, Control control)
        {
            panel.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(control);
        }

        /// <summary>
        /// Changing the type gives the device a new connection, which the matching editor then shows.
        /// </summary>
        private void ConnectionTypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.device == null)
            {
                return;
            }

            // Cast from the selected item, since the list holds only enum values. Afterwards the
            // embedded editor is rebound to the device's current connection.
            this.device.ConnectionType = (OutgoingConnectionType)this.connectionTypeComboBox.SelectedItem;
            this.UpdateConnectionEditor();
        }

        private void UpdateConnectionEditor()
        {
            // Both casts are tried. If the connection is of neither type, both editors are hidden.
            var networkConnection = this.device.Connection as OutgoingNetworkConnection;
            var serialConnection = this.device.Connection as OutgoingSerialConnection;
            if (networkConnection != null)
            {
                // Only the matching editor receives the connection. The other keeps its previous
                // object but is hidden.
                this.networkEditor.Object = networkConnection;
            }

            if (serialConnection != null)
            {
                this.serialEditor.Object = serialConnection;
            }

            this.networkEditor.Visible = networkConnection != null;
            this.serialEditor.Visible = serialConnection != null;
        }

        #endregion
    }
}
