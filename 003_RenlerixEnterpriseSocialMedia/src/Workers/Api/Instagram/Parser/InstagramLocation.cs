/*
 * Location attached to a post; only its name is mapped, and it defaults to empty.
 */
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    public class InstagramLocation
    {
        public InstagramLocation()
        {
            Name = string.Empty;
        }

        public string Name { get; set; }
    }
}
