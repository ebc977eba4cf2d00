using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    /// <summary>
    /// The logo file for each source type, plus the custom data sources with their own icon and
    /// logo. The flags record which default logos ImageIo has already created.
    /// </summary>
    public class LogosOptions : IOptions
    {
        public LogosOptions()
        {
            CustomDataSources = new List<CustomDataSource>();
        }

        public string TwitterLogoLocation { get; set; }

        public string FacebookLogoLocation { get; set; }

        public string RssLogoLocation { get; set; }

        public string ModeratorLogoLocation { get; set; }

        public string InstagramLogoLocation { get; set; }

        public string YouTooLogoLocation { get; set; }

        public bool DefaultCreated { get; set; }

        public bool Update2pt6Created { get; set; }

        public bool Update2pt7Created { get; set; }

        public List<CustomDataSource> CustomDataSources { get; set; }

        public string Name
        {
            get { return Resources.LogosTitle; }
        }

        public Image Image
        {
            get { return Resources.photo_scenery_24; }
        }

        public Type EditorType
        {
            get { return typeof (LogosOptionsControl); }
        }

        /// <summary>
        /// Every logo that is set, with the custom data sources' logos added when
        /// includeCustomDataSources is true. Empty locations are left out.
        /// </summary>
        public IEnumerable<string> GetLocations(bool includeCustomDataSources)
        {
            var locations = new List<string>
                                {
                                    TwitterLogoLocation,
                                    FacebookLogoLocation,
                                    RssLogoLocation,
                                    ModeratorLogoLocation,
                                    InstagramLogoLocation,
                                    YouTooLogoLocation
                                };

            if (includeCustomDataSources)
            {
                locations.AddRange(CustomDataSources.Select(c => c.LogoPath));
            }

            return locations.Where(l => !string.IsNullOrEmpty(l)).ToList();
        }

        /// <summary>
        /// Copies every setting from logos, which must not be null; the custom data source list is
        /// shared, not copied.
        /// </summary>
        public void LoadOptions(LogosOptions logos)
        {
            TwitterLogoLocation = logos.TwitterLogoLocation;
            FacebookLogoLocation = logos.FacebookLogoLocation;
            RssLogoLocation = logos.RssLogoLocation;
            ModeratorLogoLocation = logos.ModeratorLogoLocation;
            InstagramLogoLocation = logos.InstagramLogoLocation;
            YouTooLogoLocation = logos.YouTooLogoLocation;
            DefaultCreated = logos.DefaultCreated;
            Update2pt6Created = logos.Update2pt6Created;
            Update2pt7Created = logos.Update2pt7Created;
            CustomDataSources = logos.CustomDataSources;
        }
    }
}
