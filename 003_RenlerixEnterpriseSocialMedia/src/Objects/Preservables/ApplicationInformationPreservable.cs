/*
 * Bundles application-wide saved state into one IPreservable object: accounts, tabs, search
 * tokens, moderator and favourite messages, filter words, find/replace pairs and several option
 * groups. The constructor assigns a fresh instance to every property, so a newly built object has
 * no null members even before values are loaded into it.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects.Preservables
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Renlerix.Enterprise.SocialMedia.Objects.Filters;
    using Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions;

    public class ApplicationInformationPreservable : IPreservable
    {
        public ApplicationInformationPreservable()
        {
            Tabs = new List<TabInformation>();
            // The ModeratorMessages and FavoriteMessages constructors set their fixed Id, name and
            // FilterType, so the defaults carry those values.
            ModMessages = new ModeratorMessages();
            Accounts = new List<Account>();
            SearchTokens = new List<SearchToken>();
            Appearance = new AppearanceOptions();
            Playback = new GlobalPlaybackOptions();
            FindReplacePairs = new List<FindReplacePair>();
            FilterWords = new List<FilterWord>();
            Logos = new LogosOptions();
            FailedToLoadTabs = new List<TabInformation>();
            Gpi = new GpiOptions();
            Languages = new LanguagesOptions();
            Internet = new InternetOptions();
            FavoriteMessages = new FavoriteMessages();
        }

        public List<Account> Accounts { get; set; }

        public AppearanceOptions Appearance { get; set; }

        public List<TabInformation> FailedToLoadTabs { get; set; }

        public FavoriteMessages FavoriteMessages { get; set; }

        public IList<FilterWord> FilterWords { get; set; }

        public IList<FindReplacePair> FindReplacePairs { get; set; }

        public GpiOptions Gpi { get; set; }

        public InternetOptions Internet { get; set; }

        public LanguagesOptions Languages { get; set; }

        public LogosOptions Logos { get; set; }

        /// <summary>
        /// IssueNewMessageId checks this object's Posts when generating new message ids.
        /// </summary>
        public ModeratorMessages ModMessages { get; set; }

        public GlobalPlaybackOptions Playback { get; set; }

        public IList<SearchToken> SearchTokens { get; set; }

        public IList<TabInformation> Tabs { get; set; }
    }
}
