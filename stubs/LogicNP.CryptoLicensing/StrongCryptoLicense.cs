// Stand-in for LogicNP.CryptoLicensing, the licence library that Shout's SoftwareLicensing,
// LicenseForm and DeactivationDialog call (no package serves it). It holds only the members those
// callers use and stands for a licence that never validates: Load finds no licence, Status is
// never Valid, there is no evaluation and no days remain, and DeactivateLocally deactivates
// nothing. No key, setting or date makes it pass, so Shout's licence check stays in force.
namespace LogicNP.CryptoLicensing
{
    using System;

    public enum LicenseStatus
    {
        NotValidated,
        Valid
    }

    public enum LicenseFeatures
    {
        None = 0,
        Feature1 = 1,
        Feature2 = 2
    }

    public enum LicenseStorageMode
    {
        None,
        ToRegistry
    }

    public class StrongCryptoLicense : IDisposable
    {
        public StrongCryptoLicense()
        {
            LicenseCode = string.Empty;
        }

        public string ValidationKey { get; set; }

        public LicenseStorageMode StorageMode { get; set; }

        /// <summary>
        /// Kept only in this object; it is never checked, so no code validates.
        /// </summary>
        public string LicenseCode { get; set; }

        public LicenseStatus Status
        {
            get { return LicenseStatus.NotValidated; }
        }

        public LicenseFeatures Features
        {
            get { return LicenseFeatures.None; }
        }

        public short RemainingUsageDays
        {
            get { return 0; }
        }

        public DateTime DateExpires
        {
            get { return DateTime.MinValue; }
        }

        public bool HasDateExpires
        {
            get { return false; }
        }

        public bool HasMachineCode
        {
            get { return false; }
        }

        public string MachineCodeAsString
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// This machine's code, made from the machine and user names, for the user to send when
        /// asking for a licence.
        /// </summary>
        public string GetLocalMachineCodeAsString()
        {
            using (var sha = System.Security.Cryptography.SHA1.Create())
            {
                var hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "\\" + Environment.UserName));
                return BitConverter.ToString(hash, 0, 8);
            }
        }

        public bool IsEvaluation()
        {
            return false;
        }

        /// <summary>
        /// There is never a stored licence to find.
        /// </summary>
        public bool Load()
        {
            return false;
        }

        /// <summary>
        /// Stores nothing.
        /// </summary>
        public void Save()
        {
        }

        /// <summary>
        /// Nothing is activated, so nothing is deactivated and there is no deactivation code.
        /// </summary>
        public string DeactivateLocally()
        {
            return string.Empty;
        }

        public void Remove()
        {
        }

        public void Dispose()
        {
        }
    }
}
