/*
 * Saves a tab's cued and on-air posts as two separate lists, each created empty by the
 * constructor. UserTab is left out of XML serialization.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects.Preservables
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class PlaybackPostsPreservable : IPreservable
    {
        public PlaybackPostsPreservable()
        {
            Cued = new List<UserPost>();
            OnAir = new List<UserPost>();
        }

        public List<UserPost> Cued
        {
            get;
            set;
        }

        public List<UserPost> OnAir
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
