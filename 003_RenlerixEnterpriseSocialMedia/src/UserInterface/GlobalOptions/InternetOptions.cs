using System;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Common.Factories;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    /// <summary>
    /// Offline mode and proxy settings; the proxy password is stored encrypted.
    /// </summary>
    public class InternetOptions : IOptions
    {
        public InternetOptions()
        {
            // Requests go through the system (Internet Explorer) proxy until another choice is
            // made; 8080 matches the port box's initial value.
            ProxyType = ProxyType.IeProxy;
            ProxyPort = 8080;
            ProxyAddress = ProxyUsername = ProxyPassword = string.Empty;
        }

        public bool OfflineMode { get; set; }

        public ProxyType ProxyType { get; set; }

        public string ProxyAddress { get; set; }

        public int ProxyPort { get; set; }

        public string ProxyUsername { get; set; }

        /// <summary>
        /// Encrypted, or empty when no password is set.
        /// </summary>
        public string ProxyPassword { get; set; }

        public string DecryptedProxyPassword
        {
            get { return string.IsNullOrEmpty(ProxyPassword) ? string.Empty : ProxyPassword.Decrypt(); }
        }

        public bool HasProxyCredentials
        {
            get { return !string.IsNullOrEmpty(ProxyUsername); }
        }

        public string Name
        {
            get { return Resources.InternetText; }
        }

        public Image Image
        {
            get { return Resources.network_24; }
        }

        public Type EditorType
        {
            get { return typeof (InternetOptionsControl); }
        }

        /// <summary>
        /// Copies every setting from internet, which must not be null.
        /// </summary>
        public void LoadOptions(InternetOptions internet)
        {
            OfflineMode = internet.OfflineMode;
            ProxyType = internet.ProxyType;
            ProxyAddress = internet.ProxyAddress;
            ProxyPort = internet.ProxyPort;
            ProxyUsername = internet.ProxyUsername;
            ProxyPassword = internet.ProxyPassword;
        }
    }
}
