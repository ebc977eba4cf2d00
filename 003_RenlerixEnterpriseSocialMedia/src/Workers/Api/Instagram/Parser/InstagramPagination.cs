/*
 * Paging cursor of a feed response. GetPaginatedPosts fetches next_url next and stops when
 * next_url or next_max_tag_id is empty; all three start empty.
 */
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    public class InstagramPagination
    {
        public InstagramPagination()
        {
            next_max_tag_id = string.Empty;
            min_tag_id      = string.Empty;
            next_url        = string.Empty;
        }
        
        public string next_max_tag_id { get; set; }
        public string min_tag_id { get; set; }
        public string next_url { get; set; }
    }
}
