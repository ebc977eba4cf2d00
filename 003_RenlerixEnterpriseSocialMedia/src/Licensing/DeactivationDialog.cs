/*
 * Shows a modal dialog that, once the user confirms, deactivates the given license on this
 * machine, shows the returned deactivation code for copying, logs it with the machine code and
 * removes the license. StartDeactivation resets the controls, blocks in ShowDialog and then
 * returns the deactivated flag, which the deactivate click handler sets; that flag is the only
 * state passed from the dialog's buttons back to the caller.
 */
using System;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using MivaTro.Enterprise.Logging;
using LogicNP.CryptoLicensing;
using resources = Renlerix.Enterprise.SocialMedia.Properties.Resources;

namespace Renlerix.Enterprise.SocialMedia.Licensing
{
    public partial class DeactivationDialog : Form
    {
        private readonly StrongCryptoLicense license;
        private bool deactivated;

        public DeactivationDialog(StrongCryptoLicense license)
        {
            this.license = license;

            InitializeComponent();
            Font = ApplicationFont.Font;
        }

        public bool StartDeactivation()
        {
            // Clears the code, the button states and the flag before each showing, so a reused
            // dialog does not report an earlier deactivation.
            Reset();
            ShowDialog();

            return deactivated;
        }

        private void CopyCodeButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Any clipboard failure is swallowed, so the dialog stays open and the code can
                // still be copied by hand.
                Clipboard.SetText(codeBox.Text);
            }
            catch (Exception)
            {
            }
        }

        private void DeactivationButtonClick(object sender, EventArgs e)
        {
            if (MessageBoxFactory.Show(resources.ConfirmDeactivationMessage, resources.ConfirmDeactivationTitle,
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            // The order is deactivate, then log, then remove, so the machine code is read from the
            // license before Remove is called.
            codeBox.Text = license.DeactivateLocally();

            LogManager.Log("DeactivationDialog",
                           string.Format("License deactivated.\nMachine Code: {0}\nDeactivation Code: {1}",
                                         license.MachineCodeAsString, codeBox.Text),
                           LogLevel.Warning);

            license.Remove();

            // Once deactivated, the button can't be clicked a second time, and copying becomes
            // available because a code now exists.
            deactivationButton.Enabled = false;
            copyCodeButton.Enabled = true;

            deactivated = true;
        }

        private void Reset()
        {
            codeBox.Text = string.Empty;

            deactivationButton.Enabled = true;
            copyCodeButton.Enabled = false;
            deactivated = false;
        }
    }
}
