/*
 * Caption text of a post, deserialized from JSON; it defaults to empty so callers can read Text
 * without a null check.
 */
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    #endregion

    public class InstagramCaption
    {
        public InstagramCaption()
        {
            Text = string.Empty;
        }

        public string Text { get; set; }
    }
}
