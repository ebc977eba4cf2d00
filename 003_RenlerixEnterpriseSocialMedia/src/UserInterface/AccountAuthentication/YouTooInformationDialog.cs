using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
    /// <summary>
    /// The RSS feed dialog under the YouToo title; YouToo sources are read as feeds.
    /// </summary>
    public class YouTooInformationDialog : RssInformationDialog
    {
        public YouTooInformationDialog()
        {
            Text = Resources.YouTooText;
        }
    }
}
