/*
 * Single image entry, holding only its address, which defaults to empty.
 */
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    public class InstagramImage
    {
        public InstagramImage()
        {
            Url    = string.Empty;
        }

        public string Url { get; set; }
    }
}
