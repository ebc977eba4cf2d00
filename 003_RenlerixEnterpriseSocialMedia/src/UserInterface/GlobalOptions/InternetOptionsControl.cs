/*
 * Edits an InternetOptions object in place: assigning Options makes UpdateControls copy its
 * offline flag, proxy type, address, port, username and decrypted password into the controls, and
 * from then on each control's event handler writes its value straight back into that same object.
 * The text boxes write on Validated, so their text reaches the options only when focus leaves the
 * box, while the port box and the radio buttons write on every change. Toggling offline mode also
 * sets GlobalOptionsEditorFormController.NeedsRefreshing and may show a warning dialog. The
 * handlers use the options field directly, so Options must be assigned before the user can
 * interact.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Options;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Factories;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class InternetOptionsControl : UserControl, IOptionsEditor
    {
        private readonly MessageBoxOptionForm messageBox;
        private InternetOptions options;
        private IContainer components;
        private EdgeLabel edgeLabel1;
        private CheckBoxWithHelpButton checkBoxWithHelpButton1;
        private EdgeLabel edgeLabel2;
        private Label addressLabel;
        private TextBox addressBox;
        private Label portLabel;
        private NumericUpDown portNumeric;
        private TextBox usernameBox;
        private Label usernameLabel;
        private TextBox passwordBox;
        private Label passwordLabel;
        private RadioButton noProxyRadio;
        private RadioButton ieProxyRadio;
        private RadioButton customProxyRadio;
        private Panel topPanel;
        private Panel proxyPanel;

        public InternetOptionsControl()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
            checkBoxWithHelpButton1.InitHelpButton(Resources.OfflineModeTitle,
                                                   string.Format(Resources.OfflineModeMessageFormat,
                                                                 Resources.OfflineModeEnabledMessage));
            // Warning dialog shown when offline mode is switched on, but only while its ShouldShow
            // is true.
            messageBox = new MessageBoxOptionForm
                             {
                                 Title = Resources.OfflineModeEnabledTitle,
                                 Message = Resources.OfflineModeEnabledMessage,
                                 Image = Resources.warning_32
                             };
            // ProxyTypeRadioChanged casts the sender's Tag back to ProxyType, so any radio wired
            // to that handler needs one of these tags.
            noProxyRadio.Tag = ProxyType.NoProxy;
            ieProxyRadio.Tag = ProxyType.IeProxy;
            customProxyRadio.Tag = ProxyType.CustomProxy;
        }

        public IOptions Options
        {
            get { return options; }
            set
            {
                // Anything that is not an InternetOptions, null included, is ignored, and the
                // previous object and control values stay in place.
                if (!(value is InternetOptions)) return;
                options = value as InternetOptions;
                UpdateControls();
            }
        }

        private void AddressBoxValidated(object sender, EventArgs e)
        {
            options.ProxyAddress = addressBox.Text;
        }

        private void CheckBoxWithHelpButton1CheckBoxChecked(object sender, EventArgs e)
        {
            bool check = checkBoxWithHelpButton1.Checked;
            options.OfflineMode = check;
            // Going offline clears the refresh flag, and going back online sets it.
            GlobalOptionsEditorFormController.NeedsRefreshing = !check;
            if (check && messageBox.ShouldShow)
            {
                messageBox.ShowDialog();
            }
        }

        private void PasswordBoxValidated(object sender, EventArgs e)
        {
            string password = passwordBox.Text;

            // An empty password is stored as an empty string and anything else is stored
            // encrypted. UpdateControls reads it back through DecryptedProxyPassword.
            options.ProxyPassword = string.IsNullOrEmpty(password) ? string.Empty : password.Encrypt();
        }

        private void PortNumericValueChanged(object sender, EventArgs e)
        {
            // The box's Maximum is 65535, so its decimal value always fits the int cast.
            options.ProxyPort = (int)portNumeric.Value;
        }

        private void ProxyTypeRadioChanged(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton == null) return;
            options.ProxyType = (ProxyType)radioButton.Tag;
            // The address, port and credential fields are visible only for CustomProxy.
            proxyPanel.Visible = (options.ProxyType == ProxyType.CustomProxy);
        }

        private void SelectProxyType()
        {
            // A value matching none of the three cases leaves every radio unchanged. Checking a
            // radio raises ProxyTypeRadioChanged, which writes the same type back and sets the
            // panel's visibility.
            switch (options.ProxyType)
            {
                case ProxyType.NoProxy:
                    noProxyRadio.Checked = true;
                    break;
                case ProxyType.IeProxy:
                    ieProxyRadio.Checked = true;
                    break;
                case ProxyType.CustomProxy:
                    customProxyRadio.Checked = true;
                    break;
            }
        }

        private void UpdateControls()
        {
            // The handler is unhooked while Checked is set, so loading options does not reassign
            // OfflineMode, flip NeedsRefreshing or open the warning dialog. The other handlers
            // stay hooked, and setting portNumeric.Value writes the same port back. NumericUpDown
            // throws if ProxyPort is outside 0 to 65535.
            checkBoxWithHelpButton1.CheckBoxChecked -= CheckBoxWithHelpButton1CheckBoxChecked;
            checkBoxWithHelpButton1.Checked = options.OfflineMode;
            checkBoxWithHelpButton1.CheckBoxChecked += CheckBoxWithHelpButton1CheckBoxChecked;
            SelectProxyType();
            addressBox.Text = options.ProxyAddress;
            portNumeric.Value = options.ProxyPort;
            usernameBox.Text = options.ProxyUsername;
            passwordBox.Text = options.DecryptedProxyPassword;
        }

        private void UsernameBoxValidated(object sender, EventArgs e)
        {
            options.ProxyUsername = usernameBox.Text;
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
            var resources = new ComponentResourceManager(typeof (InternetOptionsControl));
            edgeLabel1 = new EdgeLabel();
            edgeLabel2 = new EdgeLabel();
            addressLabel = new Label();
            addressBox = new TextBox();
            portLabel = new Label();
            portNumeric = new NumericUpDown();
            usernameBox = new TextBox();
            usernameLabel = new Label();
            passwordBox = new TextBox();
            passwordLabel = new Label();
            noProxyRadio = new RadioButton();
            ieProxyRadio = new RadioButton();
            customProxyRadio = new RadioButton();
            topPanel = new Panel();
            checkBoxWithHelpButton1 = new CheckBoxWithHelpButton();
            proxyPanel = new Panel();
            ((ISupportInitialize) portNumeric).BeginInit();
            topPanel.SuspendLayout();
            proxyPanel.SuspendLayout();
            SuspendLayout();

            resources.ApplyResources(edgeLabel1, "edgeLabel1");
            edgeLabel1.Name = "edgeLabel1";

            resources.ApplyResources(edgeLabel2, "edgeLabel2");
            edgeLabel2.Name = "edgeLabel2";

            resources.ApplyResources(addressLabel, "addressLabel");
            addressLabel.Name = "addressLabel";

            resources.ApplyResources(addressBox, "addressBox");
            addressBox.Name = "addressBox";
            addressBox.Validated += AddressBoxValidated;

            resources.ApplyResources(portLabel, "portLabel");
            portLabel.Name = "portLabel";

            resources.ApplyResources(portNumeric, "portNumeric");
            portNumeric.Maximum = 65535;
            portNumeric.Name = "portNumeric";
            portNumeric.Value = 8080;
            portNumeric.ValueChanged += PortNumericValueChanged;

            resources.ApplyResources(usernameBox, "usernameBox");
            usernameBox.Name = "usernameBox";
            usernameBox.Validated += UsernameBoxValidated;

            resources.ApplyResources(usernameLabel, "usernameLabel");
            usernameLabel.Name = "usernameLabel";

            resources.ApplyResources(passwordBox, "passwordBox");
            passwordBox.Name = "passwordBox";
            passwordBox.UseSystemPasswordChar = true;
            passwordBox.Validated += PasswordBoxValidated;

            resources.ApplyResources(passwordLabel, "passwordLabel");
            passwordLabel.Name = "passwordLabel";

            resources.ApplyResources(noProxyRadio, "noProxyRadio");
            noProxyRadio.Name = "noProxyRadio";
            noProxyRadio.TabStop = true;
            noProxyRadio.UseVisualStyleBackColor = true;
            noProxyRadio.CheckedChanged += ProxyTypeRadioChanged;

            resources.ApplyResources(ieProxyRadio, "ieProxyRadio");
            ieProxyRadio.Name = "ieProxyRadio";
            ieProxyRadio.TabStop = true;
            ieProxyRadio.UseVisualStyleBackColor = true;
            ieProxyRadio.CheckedChanged += ProxyTypeRadioChanged;

            resources.ApplyResources(customProxyRadio, "customProxyRadio");
            customProxyRadio.Name = "customProxyRadio";
            customProxyRadio.TabStop = true;
            customProxyRadio.UseVisualStyleBackColor = true;
            customProxyRadio.CheckedChanged += ProxyTypeRadioChanged;

            resources.ApplyResources(topPanel, "topPanel");
            topPanel.Controls.Add(checkBoxWithHelpButton1);
            topPanel.Controls.Add(customProxyRadio);
            topPanel.Controls.Add(edgeLabel1);
            topPanel.Controls.Add(ieProxyRadio);
            topPanel.Controls.Add(edgeLabel2);
            topPanel.Controls.Add(noProxyRadio);
            topPanel.Name = "topPanel";

            resources.ApplyResources(checkBoxWithHelpButton1, "checkBoxWithHelpButton1");
            checkBoxWithHelpButton1.Checked = false;
            checkBoxWithHelpButton1.Name = "checkBoxWithHelpButton1";

            resources.ApplyResources(proxyPanel, "proxyPanel");
            proxyPanel.Controls.Add(addressLabel);
            proxyPanel.Controls.Add(addressBox);
            proxyPanel.Controls.Add(passwordBox);
            proxyPanel.Controls.Add(portLabel);
            proxyPanel.Controls.Add(passwordLabel);
            proxyPanel.Controls.Add(portNumeric);
            proxyPanel.Controls.Add(usernameBox);
            proxyPanel.Controls.Add(usernameLabel);
            proxyPanel.Name = "proxyPanel";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(proxyPanel);
            Controls.Add(topPanel);
            Name = "InternetOptionsControl";
            ((ISupportInitialize) portNumeric).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            proxyPanel.ResumeLayout(false);
            proxyPanel.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Explicit interface member that forwards to the control's own Visible property.
        /// </summary>
        bool IOptionsEditor.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }
    }
}
