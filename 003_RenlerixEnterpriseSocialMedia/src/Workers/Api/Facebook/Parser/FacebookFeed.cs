/*
 * Deserialization target for one Graph feed page: its statuses and its paging links. Both start
 * non-null, so a body lacking them parses to an empty page.
 */
using System.Collections.Generic;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookFeed
    {
        public FacebookFeed()
        {
            Data = new List<FacebookStatus>();
            Paging = new FacebookPaging();
        }

        public List<FacebookStatus> Data { get; set; }
        public FacebookPaging Paging { get; set; }

    }
}
