namespace Renlerix.Enterprise.SocialMedia.Objects.Playback
{
    using System;
    using System.Text;

    /// <summary>
    /// Contains network information for a playback device
    /// </summary>
    public class ConnectionInformation
    {
        /// <summary>
        /// The IP address
        /// </summary>
        public String Address
        {
            // Stored as text, so a host name is carried the same way as a dotted IP address.
            get;
            set;
        }

        /// <summary>
        /// The character encoding of the communication between the application and the device
        /// </summary>
        public Encoding Encoding
        {
            // Used to turn text into bytes for the device, so it must match what the device
            // expects.
            get;
            set;
        }
        /// <summary>
        /// The network port being used to communicate with the device
        /// </summary>
        public int Port
        {
            // The port on the device that the connection is made to.
            get;
            set;
        }
    }
}
