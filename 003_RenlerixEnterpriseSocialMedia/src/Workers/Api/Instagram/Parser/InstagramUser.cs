/*
 * Author of a post or comment. Its name and picture fields default to empty; Id has no default and
 * stays null when absent.
 */
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    public class InstagramUser
    {
        public InstagramUser()
        {
            Full_Name       = string.Empty;
            Profile_Picture = string.Empty;
            Username        = string.Empty;
        }

        public string Full_Name { get; set; }
        public string Profile_Picture { get; set; }
        public string Username { get; set; }
        public string Id { get; set; }
    }
}
