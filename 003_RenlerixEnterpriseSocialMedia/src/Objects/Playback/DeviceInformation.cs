namespace Renlerix.Enterprise.SocialMedia.Objects.Playback
{
    /// <summary>
    /// Contains information regarding a character generator device
    /// </summary>
    public class DeviceInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInformation"/> class
        /// </summary>
        public DeviceInformation()
        {
            // Created here so callers can set Address, Port and Encoding without first checking
            // for null.
            ConnectionInformation = new ConnectionInformation();
        }

        /// <summary>
        /// Connection information for the character generator device
        /// </summary>
        public ConnectionInformation ConnectionInformation
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the type of device
        /// </summary>
        public DeviceType DeviceType
        {
            // Selects which kind of character generator this entry describes.
            get;
            set;
        }

        /// <summary>
        /// Whether or not to connect to the device when inferno starts up
        /// </summary>
        public bool ConnectOnStartup
        {
            // When true, startup connects to this device without user action.
            get;
            set;
        }
    }
}
