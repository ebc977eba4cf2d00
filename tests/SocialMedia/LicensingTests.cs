using System;
using System.Linq;
using System.Windows.Forms;
using LogicNP.CryptoLicensing;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    public class LicensingTests
    {
        // As Main runs it: building MainWindow runs the licence check, the activation dialog is
        // offered, and when it is left the licence is refused, so Main would not run the window.
        [Fact]
        public void MainWindowIsBuiltAndTheLicenceIsRefused()
        {
            MainWindow window = null;

            var offered = ShoutSession.WithDialog<LicenseForm>(() => window = new MainWindow(), form => form.Close());

            Assert.NotNull(window);
            Assert.Equal(1, offered);
            Assert.False(LicenseManager.Instance.Validated);
            Assert.False(LicenseManager.Instance.IsFullLicense);

            // Help > Deactivate opens the deactivation dialog; leaving it deactivates nothing.
            var deactivation = ShoutSession.WithDialog<DeactivationDialog>(
                () => window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(item => item.DropDownItems.OfType<ToolStripItem>())
                            .Single(item => item.Name == "deactivateToolStripMenuItem").PerformClick(),
                form => form.Close());

            Assert.Equal(1, deactivation);
            window.Dispose();
        }

        // The activation dialog shows this machine's code and refuses an entered code.
        [Fact]
        public void LicenseFormShowsTheMachineCodeAndRefusesAnEnteredCode()
        {
            var license = new StrongCryptoLicense();
            string machineCode = null;
            var activateEnabled = true;
            var result = DialogResult.None;

            ShoutSession.WithDialog<LicenseForm>(() => result = new LicenseForm().ShowActivation(license), form =>
            {
                machineCode = ShoutSession.Find<TextBox>(form, "lockingCodeTextBox").Text;
                ShoutSession.Find<TextBox>(form, "licenseTextBox").Text = "AAAA-BBBB-CCCC-DDDD";
                activateEnabled = ShoutSession.Find<Button>(form, "activateButton").Enabled;
                ShoutSession.Find<Button>(form, "exitButton").PerformClick();
            });

            Assert.Equal(license.GetLocalMachineCodeAsString(), machineCode);
            Assert.NotEmpty(machineCode);
            Assert.False(activateEnabled);
            Assert.NotEqual(DialogResult.OK, result);
        }
    }
}
