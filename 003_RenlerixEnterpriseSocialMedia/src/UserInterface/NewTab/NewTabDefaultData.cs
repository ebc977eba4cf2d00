namespace Renlerix.Enterprise.SocialMedia.UserInterface.NewTab
{
    /// <summary>
    /// The starting values the wizard pages are seeded with.
    /// </summary>
    public class NewTabDefaultData
    {
        public string TabName { get; set; }

        public string WorkingDirectory { get; set; }

        public string OutputImageLocation { get; set; }

        public IDefaultImageOptions DefaultImageOptions { get; set; }
    }
}
