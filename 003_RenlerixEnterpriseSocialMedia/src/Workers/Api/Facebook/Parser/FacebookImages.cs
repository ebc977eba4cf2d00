/*
 * Deserialization target for a photo's images field, listing its renditions; the list starts
 * empty.
 */
using System.Collections.Generic;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookImages
    {
        public FacebookImages()
        {
            Images = new List<FacebookImage>();
        }
        public List<FacebookImage> Images { get; set; }
    }
}
