/*
 * An account name paired with the social media source type it belongs to.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class ParentAccount
    {
        public string Name { get; set; }

        public SocialMediaDataSourceType SocialMediaDataSourceType { get; set; }
    }
}
