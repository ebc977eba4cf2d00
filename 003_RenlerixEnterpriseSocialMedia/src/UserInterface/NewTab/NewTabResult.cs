using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.NewTab
{
    /// <summary>
    /// What the new-tab wizard produced. Created is false when it was cancelled, and the other
    /// members are then null.
    /// </summary>
    public class NewTabResult
    {
        public bool Created { get; set; }

        public GeneralOptions GeneralOptions { get; set; }

        public InputOptions InputOptions { get; set; }

        public OutputOptions OutputOptions { get; set; }

        public PlaybackOptions PlaybackOptions { get; set; }

        public QuaveZaOptions QuaveZaOptions { get; set; }

        /// <summary>
        /// The device chosen on the playback page, or under a QuaveZa licence a new QuaveZa device
        /// for the connection on the QuaveZa page.
        /// </summary>
        public Device Device { get; set; }
    }
}
