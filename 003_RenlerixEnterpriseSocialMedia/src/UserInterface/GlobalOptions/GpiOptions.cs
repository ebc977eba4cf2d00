/*
 * Holds the serial GPI settings. The constructor sets the default DeviceName and BounceTime, while
 * Port is left null and ConnectOnStartup false. The IOptions members give the title, the icon and
 * GpiOptionsControl as the editor.
 */
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class GpiOptions : IOptions
    {
        public GpiOptions()
        {
            // Set default values
            DeviceName = "Serial GPI";
            BounceTime = 50;
        }

        public string DeviceName { get; set; }

        public string Port { get; set; }

        public int BounceTime { get; set; }

        public bool ConnectOnStartup { get; set; }

        #region IOptions Members

        public string Name
        {
            get { return Resources.GpiTitle; }
        }

        public Image Image
        {
            get { return Resources.serial_24; }
        }

        public System.Type EditorType
        {
            get { return typeof (GpiOptionsControl); }
        }

        #endregion

        /// <summary>
        /// Copies the four settings into this instance, so references already held to it see the
        /// new values. gpi must not be null.
        /// </summary>
        public void LoadOptions(GpiOptions gpi)
        {
            DeviceName = gpi.DeviceName;
            Port = gpi.Port;
            BounceTime = gpi.BounceTime;
            ConnectOnStartup = gpi.ConnectOnStartup;
        }
    }
}
