using System.ComponentModel;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.RateLimitStatistics
{
    /// <summary>
    /// Display name read from the application's resources when asked for, so it follows the
    /// current culture. A missing resource shows the resource name.
    /// </summary>
    public class DisplayNameFromResourceAttribute : DisplayNameAttribute
    {
        public DisplayNameFromResourceAttribute(string resourceName) : base(resourceName)
        {
        }

        public override string DisplayName
        {
            get { return Resources.ResourceManager.GetString(DisplayNameValue, Resources.Culture) ?? DisplayNameValue; }
        }
    }
}
