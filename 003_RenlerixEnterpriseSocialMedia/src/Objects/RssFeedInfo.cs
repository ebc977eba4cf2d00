namespace Renlerix.Enterprise.SocialMedia.Objects
{
    /// <summary>
    /// Name, title, description and address of an RSS feed account.
    /// </summary>
    public class RssFeedInfo
    {
        public string Name { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Url { get; set; }
    }
}
