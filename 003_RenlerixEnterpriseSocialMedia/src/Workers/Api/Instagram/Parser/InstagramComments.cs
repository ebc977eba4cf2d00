/*
 * Wrapper holding the Data array of a comments response; it starts empty so an omitted array
 * yields no posts.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    public class InstagramComments
    {
        public InstagramComments()
        {
            Data = new List<InstagramComment>();
        }

        public List<InstagramComment> Data { get; set; }
    }
}
