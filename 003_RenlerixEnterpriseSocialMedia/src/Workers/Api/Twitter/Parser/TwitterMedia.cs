/*
 * One media entity of a tweet; GetMediaUrl uses Media_Url only when Type is photo, and both start
 * empty.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser
{
    public class TwitterMedia
    {
        public TwitterMedia()
        {
            Media_Url = string.Empty;
            Type = string.Empty;
        }

        public string Media_Url { get; set; }
        public string Type { get; set; }
    }
}
