/*
 * Edits GpiOptions for a serial GPI input and switches the shared GpiController on or off.
 * Assigning a GpiOptions through Options loads its values into the controls through
 * UpdateControls, with the port and enable handlers detached. After that, each change handler
 * writes straight into the same options object, so edits land in it as they are made. The enable
 * box is the exception: it opens or closes the port on GpiController.Instance at once and is not
 * stored in the options.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Playback;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    /// <summary>
    /// Serial GPI settings. The enable box opens or closes the port at once through GpiController;
    /// the other values are kept in the options.
    /// </summary>
    public class GpiOptionsControl : UserControl, IOptionsEditor
    {
        /// <summary>
        /// Null until a GpiOptions is assigned through Options; every change handler dereferences
        /// it.
        /// </summary>
        private GpiOptions options;
        private IContainer components;
        private EdgeLabel edgeLabel1;
        private Label portLabel;
        private ComboBox portComboBox;
        private Label bounceLabel;
        private NumericUpDown bounceNumeric;
        private CheckBox connectOnStartupCheckBox;
        private CheckBox enabledCheckBox;

        public GpiOptionsControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
        }

        public IOptions Options
        {
            get { return options; }
            set
            {
                // Any other IOptions, null included, is ignored, and the previous options and
                // controls stay as they were.
                if (!(value is GpiOptions)) return;
                options = value as GpiOptions;
                UpdateControls();
            }
        }

        private void BounceNumericValueChanged(object sender, EventArgs e)
        {
            // bounceNumeric keeps the default Minimum of 0 and has a Maximum of 10000, so the cast
            // yields 0 to 10000. This handler also fires while UpdateControls loads the value,
            // writing the same number back.
            options.BounceTime = (int)bounceNumeric.Value;
        }

        private void ConnectOnStartupCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            options.ConnectOnStartup = connectOnStartupCheckBox.Checked;
        }

        /// <summary>
        /// Checking opens the chosen port; with no port, or a port that fails to open, the box is
        /// unchecked again after the message. Unchecking closes an open port.
        /// </summary>
        private void EnabledCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            var gpi = GpiController.Instance;

            // Setting the box back to false below, after a failed open, re-enters this handler. It
            // takes this branch and, since the port is not open, does nothing.
            if (!enabledCheckBox.Checked)
            {
                if (gpi.Enabled) gpi.Disable();
                return;
            }

            // The port is already open, so checking the box must not open it a second time.
            if (gpi.Enabled) return;

            if (string.IsNullOrEmpty(options.Port))
            {
                MessageBoxFactory.Show(Resources.PleaseSelectAPort, Resources.GpiTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                enabledCheckBox.Checked = false;
                return;
            }

            // Success is read back from gpi.Enabled afterwards rather than from a return value.
            gpi.Enable(options.Port);

            if (!gpi.Enabled)
            {
                MessageBoxFactory.Show(string.Format(Resources.FailedToOpenGpiPort, options.Port), Resources.GpiTitle,
                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                enabledCheckBox.Checked = false;
            }
        }

        private void PortComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection stores null, which the enable handler then treats as no port.
            options.Port = portComboBox.SelectedItem as string;
        }

        /// <summary>
        /// The port list is read again each time, and a stored port that is not present now is
        /// still listed so it is not lost. The port and enable handlers are detached while loading.
        /// </summary>
        private void UpdateControls()
        {
            portComboBox.SelectedIndexChanged -= PortComboBoxSelectedIndexChanged;
            enabledCheckBox.CheckedChanged -= EnabledCheckBoxCheckedChanged;
            portComboBox.Items.Clear();
            // GetPortNames lists only the ports present now, e.g. COM1 and COM3. A stored COM5
            // that is absent is appended so the saved choice still shows and is not overwritten.
            portComboBox.Items.AddRange(SerialPort.GetPortNames());
            if (!string.IsNullOrEmpty(options.Port) && !portComboBox.Items.Contains(options.Port))
            {
                portComboBox.Items.Add(options.Port);
            }
            // With no stored port the selection is left empty.
            portComboBox.SelectedItem = options.Port;
            bounceNumeric.Value = options.BounceTime;
            connectOnStartupCheckBox.Checked = options.ConnectOnStartup;
            // Shows the controller's live state, not a stored value. Because the handler is
            // detached, this does not open or close the port.
            enabledCheckBox.Checked = GpiController.Instance.Enabled;
            // Reattached only after loading, so from here on user changes reach the options and
            // the controller.
            portComboBox.SelectedIndexChanged += PortComboBoxSelectedIndexChanged;
            enabledCheckBox.CheckedChanged += EnabledCheckBoxCheckedChanged;
        }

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
            edgeLabel1 = new EdgeLabel();
            portLabel = new Label();
            portComboBox = new ComboBox();
            bounceLabel = new Label();
            bounceNumeric = new NumericUpDown();
            connectOnStartupCheckBox = new CheckBox();
            enabledCheckBox = new CheckBox();
            ((ISupportInitialize)bounceNumeric).BeginInit();
            SuspendLayout();

            edgeLabel1.Location = new System.Drawing.Point(3, 3);
            edgeLabel1.Name = "edgeLabel1";
            edgeLabel1.Size = new System.Drawing.Size(450, 20);
            edgeLabel1.Text = "Serial GPI";

            portLabel.AutoSize = true;
            portLabel.Location = new System.Drawing.Point(12, 35);
            portLabel.Name = "portLabel";
            portLabel.Text = "Port:";

            portComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            portComboBox.Location = new System.Drawing.Point(140, 32);
            portComboBox.Name = "portComboBox";
            portComboBox.Size = new System.Drawing.Size(150, 21);
            portComboBox.SelectedIndexChanged += PortComboBoxSelectedIndexChanged;

            bounceLabel.AutoSize = true;
            bounceLabel.Location = new System.Drawing.Point(12, 63);
            bounceLabel.Name = "bounceLabel";
            bounceLabel.Text = "Bounce time (ms):";

            bounceNumeric.Location = new System.Drawing.Point(140, 60);
            bounceNumeric.Maximum = 10000;
            bounceNumeric.Name = "bounceNumeric";
            bounceNumeric.Size = new System.Drawing.Size(80, 20);
            bounceNumeric.ValueChanged += BounceNumericValueChanged;

            connectOnStartupCheckBox.AutoSize = true;
            connectOnStartupCheckBox.Location = new System.Drawing.Point(15, 90);
            connectOnStartupCheckBox.Name = "connectOnStartupCheckBox";
            connectOnStartupCheckBox.Text = "Connect on startup";
            connectOnStartupCheckBox.CheckedChanged += ConnectOnStartupCheckBoxCheckedChanged;

            enabledCheckBox.AutoSize = true;
            enabledCheckBox.Location = new System.Drawing.Point(15, 115);
            enabledCheckBox.Name = "enabledCheckBox";
            enabledCheckBox.Text = "Enabled";
            enabledCheckBox.CheckedChanged += EnabledCheckBoxCheckedChanged;

            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(enabledCheckBox);
            Controls.Add(connectOnStartupCheckBox);
            Controls.Add(bounceNumeric);
            Controls.Add(bounceLabel);
            Controls.Add(portComboBox);
            Controls.Add(portLabel);
            Controls.Add(edgeLabel1);
            Name = "GpiOptionsControl";
            Size = new System.Drawing.Size(460, 300);
            ((ISupportInitialize)bounceNumeric).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
