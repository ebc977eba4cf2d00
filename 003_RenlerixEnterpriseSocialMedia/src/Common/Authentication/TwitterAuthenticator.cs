namespace Renlerix.Enterprise.SocialMedia.Common.Authentication
{
    /// <summary>
    /// Shows Twitter's authorize page address and asks for the PIN that the page shows.
    /// </summary>
    public class TwitterAuthenticator : EntryDialog
    {
        public TwitterAuthenticator() : base("Twitter", "Open this page, sign in, allow access, then type the PIN that Twitter shows:")
        {
        }

        /// <summary>
        /// Returns the PIN, or an empty string when cancelled.
        /// </summary>
        public string AcquirePin(string url)
        {
            return Prompt(url);
        }
    }
}
