/*
 * Holds one tab's blacklisted posts for saving. Posts is serialized, but UserTab is marked
 * XmlIgnore and is not restored by XmlSerializer.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects.Preservables
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class BlacklistPreservable : IPreservable
    {
        public BlacklistPreservable()
        {
            Posts = new List<BlacklistedPost>();
        }

        public List<BlacklistedPost> Posts
        {
            get;
            set;
        }

        [XmlIgnore]
        public UserTab UserTab
        {
            get;
            set;
        }
    }
}
