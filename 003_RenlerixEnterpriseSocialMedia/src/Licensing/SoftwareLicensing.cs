/*
 * Checks the license kept in the registry and, when it is an evaluation or invalid, shows
 * LicenseForm so the user can enter a code. If nothing can be loaded, an evaluation code is stored
 * first, so a first run starts a trial. The result is written to
 * LicenseManager.Instance.LicenseType from the license's feature flags and returned as a bool. The
 * static helpers build and load a fresh license on each call, so they see whatever was last saved.
 */
using System;
using MivaTro.Enterprise.Logging;
using LogicNP.CryptoLicensing;

namespace Renlerix.Enterprise.SocialMedia.Licensing
{
    public class SoftwareLicensing : ILicenseStage
    {
        private const string ValidationKey = "<validation-key>";
        private const string EvaluationLicenseCode = "<evaluation-license-code>";

        #region ILicenseStage Members

        public bool Validate()
        {
            using (StrongCryptoLicense license = GetLicense())
            {
                bool loaded = license.Load();

                // Saving the evaluation code means later runs load it instead of creating a new
                // one.
                if (!loaded)
                {
                    license.LicenseCode = EvaluationLicenseCode;
                    license.Save();
                }

                bool isKeyValid;

                // The form appears for every evaluation license, even one with trial days left.
                if (license.IsEvaluation() || license.Status != LicenseStatus.Valid)
                {
                    using (var licenseForm = new LicenseForm())
                    {
                        if (licenseForm.ShowActivation(license) == System.Windows.Forms.DialogResult.OK)
                        {
                            LogManager.Log("SoftwareLicensing",
                                           string.Format("License activated.\nMachine Code: {0}",
                                                         license.MachineCodeAsString));
                            // Only an OK result saves, so a code typed and then cancelled never
                            // reaches storage.
                            license.Save();
                        }
                    }
                }

                // A full license needs only Valid status, while an evaluation also needs days
                // left. For example, a Valid evaluation with 12 days gives true, and one with 0
                // days gives false.
                isKeyValid = (!license.IsEvaluation() || license.RemainingUsageDays > 0) &&
                             license.Status == LicenseStatus.Valid;

                if (isKeyValid)
                {
                    // Feature1 maps to Full and Feature2 to QuaveZa. Any other feature value,
                    // including none or both, is treated as a full trial.
                    switch (license.Features)
                    {
                        case LicenseFeatures.Feature1:
                            LicenseManager.Instance.LicenseType = LicenseType.Full;
                            break;
                        case LicenseFeatures.Feature2:
                            LicenseManager.Instance.LicenseType = LicenseType.QuaveZa;
                            break;
                        default:
                            LicenseManager.Instance.LicenseType = LicenseType.FullTrial;
                            break;
                    }
                }
                else
                {
                    // Clears any type a previous run may have set, so the Is… properties all read
                    // false.
                    LicenseManager.Instance.LicenseType = LicenseType.None;
                }

                LogManager.Log("SoftwareLicensing", string.Format("Is there a valid license key? {0}", isKeyValid),
                               LogLevel.Normal);

                return isKeyValid;
            }
        }

        #endregion

        /// <summary>
        /// Builds a new license object bound to the validation key and registry storage on each
        /// call; the callers dispose it with using.
        /// </summary>
        private static StrongCryptoLicense GetLicense()
        {
            return new StrongCryptoLicense
                   {
                       ValidationKey = ValidationKey,
                       StorageMode = LicenseStorageMode.ToRegistry
                   };
        }

        public static int NumTrialDaysLeft()
        {
            using (StrongCryptoLicense license = GetLicense())
            {
                license.Load();
                return license.RemainingUsageDays;
            }
        }

        /// <summary>
        /// Counts whole days between today and expiry by date only, so a license expiring five
        /// calendar days from now gives 5, and the result goes negative after expiry.
        /// </summary>
        public static int NumLicenseDaysLeft()
        {
            using (StrongCryptoLicense license = GetLicense())
            {
                license.Load();
                TimeSpan timeSpan = license.DateExpires.Date - DateTime.Now.Date;
                return (int)timeSpan.TotalDays;
            }
        }

        /// <summary>
        /// Returns the dialog's result; LicenseManager clears its own state only when this is true.
        /// </summary>
        public bool StartDeactivation()
        {
            using (StrongCryptoLicense license = GetLicense())
            {
                license.Load();
                using (var deactivationDialog = new DeactivationDialog(license))
                {
                    return deactivationDialog.StartDeactivation();
                }
            }
        }
    }
}
