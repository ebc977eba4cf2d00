/*
 * Status shown for a tab: a message, a progress bar action and enabled flag, and an output post
 * count. It starts with an empty message, AsIs, 0 posts and the bar disabled.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class TabStatusInformation
    {
        public TabStatusInformation()
        {
            StatusMessage = string.Empty;
            ProgressBarAction = ProgressBarAction.AsIs;
            NumberOfOutputPosts = 0;
        }

        public string StatusMessage { get; set; }

        public ProgressBarAction ProgressBarAction { get; set; }

        public int NumberOfOutputPosts { get; set; }

        public bool ProgressBarEnabled { get; set; }
    }
}
