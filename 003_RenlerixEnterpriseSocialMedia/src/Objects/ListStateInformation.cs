/*
 * Records which posts are selected and the list's top index, starting with no selection and index
 * 0.
 */
using System.Collections.Generic;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class ListStateInformation
    {
        public ListStateInformation()
        {
            SelectedPosts = new List<UserPost>();

            TopIndex = 0;
        }

        public IList<UserPost> SelectedPosts { get; set; }

        public int TopIndex { get; set; }
    }
}
