/*
 * Image variants of a post; only the standard resolution is kept, and it is pre-created so its Url
 * can be read safely.
 */
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    public class InstagramImages
    {
        public InstagramImages()
        {
            Standard_Resolution = new InstagramImage();
        }
        
        public InstagramImage Standard_Resolution { get; set; }
    }
}
