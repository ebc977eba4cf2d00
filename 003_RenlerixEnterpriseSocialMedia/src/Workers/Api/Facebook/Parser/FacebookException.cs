/*
 * Top-level shape of a Graph error body; Error starts non-null, so a missing error field still
 * gives codes of -1.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookException
    {
        public FacebookException()
        {
            Error = new FacebookError();
        }

        public FacebookError Error { get; set; }
    }
}
