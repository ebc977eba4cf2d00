/*
 * Top level of a media feed response: the posts in Data and the paging cursor, both pre-created so
 * absent keys leave usable empty values.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    public class InstagramFeed
    {
        public InstagramFeed()
        {
            Pagination = new InstagramPagination();
            Data       = new List<InstagramPost>();
        }

        public InstagramPagination Pagination { get; set; }
        public List<InstagramPost> Data { get; set; }
    }
}
