/*
 * Stores a tab's output posts for saving. OutputPosts starts as an empty list, and UserTab is
 * excluded from XML serialization.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects.Preservables
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class OutputPostsPreservable : IPreservable
    {
        public OutputPostsPreservable()
        {
            OutputPosts = new List<UserPost>();
        }

        [XmlIgnore]
        public UserTab UserTab { get; set; }

        public List<UserPost> OutputPosts { get; set; }
    }
}
