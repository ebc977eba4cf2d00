/*
 * Wrapper for the Data array of a user search response, which ParseId scans; it starts empty.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    public class InstagramUserFeed
    {
        public InstagramUserFeed()
        {
            Data = new List<InstagramUser>();
        }

        public List<InstagramUser> Data { get; set; }
    }
}
