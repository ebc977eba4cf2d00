/*
 * Holds a tweet's media list, which starts as one null slot until the JSON replaces it.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser
{
    public class TwitterEntities
    {
        public TwitterEntities()
        {
            Media = new TwitterMedia[1];
        }

        public TwitterMedia[] Media { get; set; }
    }
}
