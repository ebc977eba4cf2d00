/*
 * Identifies a tab by index and records its selected list filter, username and working directory.
 */
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class TabInformation
    {
        public int Index { get; set; }

        public IFilterType SelectedList { get; set; }

        public string Username { get; set; }

        public string WorkingDirectory { get; set; }
    }
}
