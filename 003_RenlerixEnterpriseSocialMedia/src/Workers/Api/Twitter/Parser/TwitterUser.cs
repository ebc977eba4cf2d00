/*
 * Author fields of a tweet, each defaulting to an empty string; ParseImageOrigin may rewrite
 * Profile_Image_Url to its large variant.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser
{
    public class TwitterUser
    {
        public TwitterUser()
        {
            Name = string.Empty;
            Screen_Name = string.Empty;
            Profile_Image_Url = string.Empty;
        }

        public string Name { get; set; }
        public string Profile_Image_Url { get; set; }
        public string Screen_Name { get; set; }
    }
}
