/*
 * Lazily created singleton that runs the licensing stages and records whether any of them accepted
 * the license. Validate asks each stage in turn and stops at the first one that returns true. The
 * stage itself writes LicenseType back through Instance, and the Is… properties read that value.
 * StartDeactivation delegates to the software licensing stage and resets both the flag and the
 * type only when that stage reports success.
 */
using System.Collections.Generic;
using System.Linq;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Licensing
{
    public class LicenseManager
    {
        private static LicenseManager _instance;

        private readonly IList<ILicenseStage> _stages;

        private LicenseManager()
        {
            _stages = new List<ILicenseStage>();
            LicenseType = LicenseType.None;

            BuildStages();
        }

        public bool Validated { get; private set; }
        /// <summary>
        /// Its getter is private, so other code can only set it; SoftwareLicensing sets it during
        /// validation.
        /// </summary>
        public LicenseType LicenseType { private get; set; }
        public bool IsFullLicense
        {
            // A trial counts as full here, so checks on this property treat FullTrial the same as
            // Full.
            get { return LicenseType == LicenseType.Full || LicenseType == LicenseType.FullTrial; }
        }
        public bool IsQuaveZaLicense
        {
            get { return LicenseType == LicenseType.QuaveZa; }
        }
        public bool IsTrialLicense
        {
            get { return LicenseType == LicenseType.FullTrial; }
        }

        public static LicenseManager Instance
        {
            get { return _instance ?? (_instance = new LicenseManager()); }
        }

        private SoftwareLicensing SoftwareLicensingStage { get; set; }

        private void BuildStages()
        {
            _stages.Add(SoftwareLicensingStage = new SoftwareLicensing());
        }

        public void Validate()
        {
            LogManager.Log("LicenseManager", "Attempting to validate SHOUT", LogLevel.Normal);

            // Any stops at the first stage that returns true, so stages after that one are not
            // run.
            Validated = _stages.Any(licenseStage => licenseStage.Validate());

            LogManager.Log("LicenseManager", string.Format("Validation process complete, is the software licensed? {0}", Validated),
                           LogLevel.Normal);

            if (IsQuaveZaLicense)
            {
                LogManager.Log("LicenseManager", "SHOUT is running under a QuaveZa license.", LogLevel.Normal);
            }
            else if (IsTrialLicense)
            {
                // NumTrialDaysLeft reloads the license from storage and so reports the state last
                // saved.
                LogManager.Log("LicenseManager", string.Format("SHOUT is running under a trial license with {0} days left.", SoftwareLicensing.NumTrialDaysLeft()),
                               LogLevel.Normal);
            }
        }

        public void StartDeactivation()
        {
            // Both fields are cleared only when the deactivation dialog reports success.
            if (SoftwareLicensingStage.StartDeactivation())
            {
                Validated = false;
                LicenseType = LicenseType.None;
            }
        }
    }
}
