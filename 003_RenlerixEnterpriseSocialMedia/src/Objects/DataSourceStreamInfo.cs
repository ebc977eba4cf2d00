/*
 * Describes a data source stream by name, owner and id, and carries an authenticator that is
 * excluded from XML serialization.
 */
using System.Xml.Serialization;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class DataSourceStreamInfo
    {
        [XmlIgnore]
         public OAuthManager Authenticator { get; set; }
      
        public string Name { get; set; }

        /// <summary>
        /// Prefixes the owner when one is present: Owner "team" with Name "news" gives "team:
        /// news". With no owner the result is just Name.
        /// </summary>
        public string Nickname
        {
            get
            {
                if (!string.IsNullOrEmpty(Owner))
                    return string.Format("{0}: {1}", Owner, Name);

                return Name;
            }
        }

        public string Owner { get; set; }

        public string Id { get; set; }
    }
}
