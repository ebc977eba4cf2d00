/*
 * Carries the page, its tab, the selected filter and the sequence type as one argument, which
 * RefreshSequence passes unchanged to each refresh stage.
 */
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher
{
    public class RefreshPageInfo
    {
        public UserTabPage UserTabPage { get; set; }
        public UserTab UserTab { get; set; }
        public IFilterType SelectedList { get; set; }
        public RefreshSequenceType RefreshSequenceType { get; set; }
    }
}
