/*
 * Bundles a tab's five option groups into one preservable object. The constructor creates each
 * group, so a freshly built tab has every option set in place before any is loaded or assigned.
 */
using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
using Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class UserTab : IPreservable
    {
        public UserTab()
        {
            GeneralOptions = new GeneralOptions();
            OutputOptions = new OutputOptions();
            InputOptions = new InputOptions();
            PlaybackOptions = new PlaybackOptions();
            QuaveZaOptions = new QuaveZaOptions();
        }

        public QuaveZaOptions QuaveZaOptions { get; set; }

        public GeneralOptions GeneralOptions { get; set; }

        public InputOptions InputOptions { get; set; }

        public OutputOptions OutputOptions { get; set; }

        public PlaybackOptions PlaybackOptions { get; set; }
    }
}
