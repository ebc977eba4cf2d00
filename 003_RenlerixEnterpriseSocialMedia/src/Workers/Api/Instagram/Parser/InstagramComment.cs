/*
 * One comment on a post, as deserialized from JSON. Its fields default to empty values and an
 * empty author, so CreatePost can read them when the JSON omits keys.
 */
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    public class InstagramComment
    {
        public InstagramComment()
        {
            Created_Time = string.Empty;
            From         = new InstagramUser();
            Id           = string.Empty;
            Text         = string.Empty;
        }

        public string Created_Time { get; set; }
        public InstagramUser From { get; set; }
        public string Id { get; set; }
        public string Text { get; set; }
    }
}
