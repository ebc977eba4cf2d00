/*
 * Paging links of a feed page; Next is the URL GetUserPostsFor requests next, and an empty Next
 * means no further page.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookPaging
    {
        public FacebookPaging()
        {
            Next = string.Empty;
            Previous = string.Empty;
        }

        public string Next { get; set; }
        public string Previous { get; set; }
    }
}
