/*
 * Author of a status: Name becomes the post's user and real name, Id builds the avatar picture
 * URL, and both start empty.
 */
using System.Web.Script.Serialization;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookUser
    {
        public FacebookUser()
        {
            Name = string.Empty;
            Id = string.Empty;
        }

        public string Name { get; set; }
        public string Id { get; set; }
    }
}
