/*
 * Shows a modal activation dialog for a StrongCryptoLicense and reports whether the user activated
 * a new code. ShowActivation fills in the machine's locking code and a status line, then blocks in
 * ShowDialog. While the license box changes, each new text is tried on the license object to set
 * the icon, status and Activate button, and the license code is then put back to the value
 * captured at open time. Only Activate leaves the typed code on the license and returns OK, and
 * Exit restores the captured code. The form never saves the license; SoftwareLicensing does that
 * after an OK result.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Properties;
using LogicNP.CryptoLicensing;

namespace Renlerix.Enterprise.SocialMedia.Licensing
{
    public class LicenseForm : Form
    {
        /// <summary>
        /// Body line of the support email: the subject followed by the locking code.
        /// </summary>
        private const string BuddyFormat = "{0}: {1}";
        /// <summary>
        /// Recipient, subject and body slots of a mailto URI, filled in by EmailButtonClick and
        /// opened through Process.Start.
        /// </summary>
        private const string EmailCommand = "mailto:{0}?subject={1}&body={2}";
        private const string EmailSubject = "Shout Locking Code";
        private const string SupportEmail = "support@vendor.example";

        /// <summary>
        /// The license being activated; ShowActivation sets it, and every handler dereferences it,
        /// so ShowActivation must run before the form is shown.
        /// </summary>
        private StrongCryptoLicense cryptoLicense;
        /// <summary>
        /// Code on the license when the dialog opened; the text-change handler and Exit restore the
        /// license to it.
        /// </summary>
        private string originalCode;
        /// <summary>
        /// Status text that is shown again whenever the typed code does not validate.
        /// </summary>
        private string originalStatus;
        private System.ComponentModel.IContainer components;
        private PictureBox keyPictureBox;
        private Button exitButton;
        private Button activateButton;
        private MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel activationEdgeLabel;
        private TextBox lockingCodeTextBox;
        private Label lockingCodeLabel;
        private Button copyButton;
        private Button emailButton;
        private TextBox licenseTextBox;
        private Label licenseLabel;
        private LinkLabel websiteLinkLabel;
        private Label websiteLabel;
        private PictureBox statusPictureBox;
        private Label label1;
        private Label statusLabel;
        private Button pasteButton;

        public LicenseForm()
        {
            InitializeComponent();
            Font = ApplicationFont.Font;
            // Default result, so closing the window by any means other than Activate reports
            // Cancel.
            DialogResult = DialogResult.Cancel;
        }

        public DialogResult ShowActivation(StrongCryptoLicense license)
        {
            cryptoLicense = license;
            originalCode = cryptoLicense.LicenseCode;

            SetImage(Resources.delete_gray);
            lockingCodeTextBox.Text = cryptoLicense.GetLocalMachineCodeAsString();
            // An evaluation license starts with an empty box. Assigning a different Text raises
            // TextChanged, so the prefilled code is checked at once.
            licenseTextBox.Text = cryptoLicense.IsEvaluation() ? string.Empty : cryptoLicense.LicenseCode;

            short remainingUsageDays = cryptoLicense.RemainingUsageDays;

            if (cryptoLicense.IsEvaluation())
            {
                // A trial with 1 to 30 days left can go on evaluating. Zero, negative or more than
                // 30 days all count as expired; for example, 45 days falls to the else branch.
                if (remainingUsageDays > 0 && remainingUsageDays < 31)
                {
                    originalStatus = string.Format(Resources.TrialDaysLeftText, remainingUsageDays);
                    exitButton.Text = Resources.EvaluateButtonText;
                }
                else
                {
                    originalStatus = Resources.TrialExpiredText;
                    exitButton.Text = Resources.ExitText;
                }
            }
            else
            {
                // A license that is not an evaluation gets here only when it is invalid, so its
                // expiry date is shown.
                originalStatus = string.Format(Resources.LicenseExpiredOnFormat, cryptoLicense.DateExpires.ToShortDateString());
                exitButton.Text = Resources.ExitText;
            }

            statusLabel.Text = originalStatus;

            return ShowDialog();
        }

        /// <summary>
        /// Any exception is ignored, such as one for an empty locking code or a clipboard held by
        /// another process, so the dialog stays open.
        /// </summary>
        private void CopyButtonClick(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(lockingCodeTextBox.Text);
            }
            catch
            {
            }
        }

        private void EmailButtonClick(object sender, EventArgs e)
        {
            string body = string.Format(BuddyFormat, EmailSubject, lockingCodeTextBox.Text);
            Process.Start(string.Format(EmailCommand, SupportEmail, EmailSubject, body));
        }

        private void ExitButtonClick(object sender, EventArgs e)
        {
            // Undoes any code left on the license, so Exit never changes it.
            cryptoLicense.LicenseCode = originalCode;
            Close();
        }

        /// <summary>
        /// Tests the typed code by briefly assigning it to the license. It passes only if the
        /// license is not an evaluation, its status is Valid and it is bound to a machine code. The
        /// code is restored at the end, so only Activate commits the typed text.
        /// </summary>
        private void LicenseTextBoxTextChanged(object sender, EventArgs e)
        {
            cryptoLicense.LicenseCode = licenseTextBox.Text;

            if (!cryptoLicense.IsEvaluation() && cryptoLicense.Status == LicenseStatus.Valid && cryptoLicense.HasMachineCode)
            {
                SetImage(Resources.connected);
                activateButton.Enabled = true;

                string expires = cryptoLicense.HasDateExpires
                                     ? string.Format(Resources.ExpiresOnFormat, cryptoLicense.DateExpires.ToShortDateString())
                                     : Resources.NeverExpires;

                statusLabel.Text = string.Format(Resources.ValidLicenseFormat, expires);
            }
            else
            {
                SetImage(Resources.delete_gray);
                activateButton.Enabled = false;
                statusLabel.Text = originalStatus;
            }

            cryptoLicense.LicenseCode = originalCode;
        }

        private void PasteButtonClick(object sender, EventArgs e)
        {
            licenseTextBox.Text = Clipboard.GetText();
        }

        /// <summary>
        /// Swaps the status icon and disposes the one it replaces; despite the parameter name, any
        /// bitmap can be passed.
        /// </summary>
        private void SetImage(Bitmap deleteGray)
        {
            Image image = statusPictureBox.Image;
            statusPictureBox.Image = deleteGray;

            if (image != null)
            {
                image.Dispose();
            }
        }

        private void WebsiteLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            websiteLinkLabel.LinkVisited = true;
            // Opens the label's text as a URL through the shell.
            Process.Start(websiteLinkLabel.Text);
        }

        private void OnActivateButtonClick(object sender, EventArgs e)
        {
            // Commits the typed code to the license; the caller saves it after the OK result.
            cryptoLicense.LicenseCode = licenseTextBox.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseForm));
            this.keyPictureBox = new System.Windows.Forms.PictureBox();
            this.exitButton = new System.Windows.Forms.Button();
            this.activateButton = new System.Windows.Forms.Button();
            this.lockingCodeTextBox = new System.Windows.Forms.TextBox();
            this.lockingCodeLabel = new System.Windows.Forms.Label();
            this.copyButton = new System.Windows.Forms.Button();
            this.emailButton = new System.Windows.Forms.Button();
            this.licenseTextBox = new System.Windows.Forms.TextBox();
            this.licenseLabel = new System.Windows.Forms.Label();
            this.websiteLinkLabel = new System.Windows.Forms.LinkLabel();
            this.websiteLabel = new System.Windows.Forms.Label();
            this.statusPictureBox = new System.Windows.Forms.PictureBox();
            this.activationEdgeLabel = new MivaTro.Enterprise.Infrastructure.UserInterface.EdgeLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.pasteButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.keyPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // keyPictureBox
            // 
            this.keyPictureBox.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.key_32;
            resources.ApplyResources(this.keyPictureBox, "keyPictureBox");
            this.keyPictureBox.Name = "keyPictureBox";
            this.keyPictureBox.TabStop = false;
            // 
            // exitButton
            // 
            resources.ApplyResources(this.exitButton, "exitButton");
            this.exitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.exitButton.Name = "exitButton";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.ExitButtonClick);
            // 
            // activateButton
            // 
            resources.ApplyResources(this.activateButton, "activateButton");
            this.activateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.activateButton.Name = "activateButton";
            this.activateButton.UseVisualStyleBackColor = true;
            this.activateButton.Click += new System.EventHandler(this.OnActivateButtonClick);
            // 
            // lockingCodeTextBox
            // 
            resources.ApplyResources(this.lockingCodeTextBox, "lockingCodeTextBox");
            this.lockingCodeTextBox.Name = "lockingCodeTextBox";
            this.lockingCodeTextBox.ReadOnly = true;
            // 
            // lockingCodeLabel
            // 
            resources.ApplyResources(this.lockingCodeLabel, "lockingCodeLabel");
            this.lockingCodeLabel.Name = "lockingCodeLabel";
            // 
            // copyButton
            // 
            resources.ApplyResources(this.copyButton, "copyButton");
            this.copyButton.Name = "copyButton";
            this.copyButton.UseVisualStyleBackColor = true;
            this.copyButton.Click += new System.EventHandler(this.CopyButtonClick);
            // 
            // emailButton
            // 
            resources.ApplyResources(this.emailButton, "emailButton");
            this.emailButton.Name = "emailButton";
            this.emailButton.UseVisualStyleBackColor = true;
            this.emailButton.Click += new System.EventHandler(this.EmailButtonClick);
            // 
            // licenseTextBox
            // 
            resources.ApplyResources(this.licenseTextBox, "licenseTextBox");
            this.licenseTextBox.Name = "licenseTextBox";
            this.licenseTextBox.TextChanged += new System.EventHandler(this.LicenseTextBoxTextChanged);
            // 
            // licenseLabel
            // 
            resources.ApplyResources(this.licenseLabel, "licenseLabel");
            this.licenseLabel.Name = "licenseLabel";
            // 
            // websiteLinkLabel
            // 
            resources.ApplyResources(this.websiteLinkLabel, "websiteLinkLabel");
            this.websiteLinkLabel.Name = "websiteLinkLabel";
            this.websiteLinkLabel.TabStop = true;
            this.websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.WebsiteLinkLabelLinkClicked);
            // 
            // websiteLabel
            // 
            resources.ApplyResources(this.websiteLabel, "websiteLabel");
            this.websiteLabel.Name = "websiteLabel";
            // 
            // statusPictureBox
            // 
            resources.ApplyResources(this.statusPictureBox, "statusPictureBox");
            this.statusPictureBox.Name = "statusPictureBox";
            this.statusPictureBox.TabStop = false;
            // 
            // activationEdgeLabel
            // 
            resources.ApplyResources(this.activationEdgeLabel, "activationEdgeLabel");
            this.activationEdgeLabel.BackColor = System.Drawing.SystemColors.Control;
            this.activationEdgeLabel.Name = "activationEdgeLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // pasteButton
            // 
            resources.ApplyResources(this.pasteButton, "pasteButton");
            this.pasteButton.Name = "pasteButton";
            this.pasteButton.UseVisualStyleBackColor = true;
            this.pasteButton.Click += new System.EventHandler(this.PasteButtonClick);
            // 
            // LicenseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pasteButton);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusPictureBox);
            this.Controls.Add(this.websiteLabel);
            this.Controls.Add(this.websiteLinkLabel);
            this.Controls.Add(this.licenseLabel);
            this.Controls.Add(this.licenseTextBox);
            this.Controls.Add(this.emailButton);
            this.Controls.Add(this.copyButton);
            this.Controls.Add(this.lockingCodeLabel);
            this.Controls.Add(this.lockingCodeTextBox);
            this.Controls.Add(this.activationEdgeLabel);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.keyPictureBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseForm";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.keyPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
