using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    public class LicensingTests
    {
        // The licence check as the program runs it, on the refusing licence stand-in: no licence is
        // found, the activation dialog is offered and left, and the program stays unlicensed.
        [Fact]
        public void LicenceCheckRefusesWhenNoLicenceIsFound()
        {
            var offered = false;
            using (var closer = new Timer { Interval = 200 })
            {
                closer.Tick += delegate
                {
                    foreach (var form in Application.OpenForms.OfType<LicenseForm>().ToList())
                    {
                        offered = true;
                        form.Close();
                    }
                };
                closer.Start();
                LicenseManager.Instance.Validate();
            }

            Assert.True(offered);
            Assert.False(LicenseManager.Instance.Validated);
            Assert.False(LicenseManager.Instance.IsFullLicense);
            Assert.False(LicenseManager.Instance.IsQuaveZaLicense);
        }
    }
}
