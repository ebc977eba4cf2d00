/*
 * Strips URL-like words from a post's text for output and can restore the original later, keeping
 * the pre-removal text in PreUrlRemover between the two calls; each call is gated by its tab
 * option.
 */
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Workers
{
    public static class PostUrlRemover
    {
        private static readonly string[] Starters = new[] { "http://", "https://", "ftp://", "www." };

        public static void TryRemoveUrls(UserPost post, UserTab tab)
        {
            if (!tab.GeneralOptions.RemoveUrlsInOutput) return;

            // Only the first removal saves the text, so repeated calls keep the original text
            // rather than already-stripped text.
            if (string.IsNullOrEmpty(post.PreUrlRemover))
            {
                post.PreUrlRemover = post.Text;
            }
            post.Text = RemoveUrls(post.Text);
        }

        public static void TryRestoreUrls(UserPost post, UserTab tab)
        {
            if (!tab.GeneralOptions.RestoreUrlsInInput || string.IsNullOrEmpty(post.PreUrlRemover)) return;

            post.Text = post.PreUrlRemover;
            post.PreUrlRemover = string.Empty;
        }

        private static string RemoveUrls(string text)
        {
            int index = GetNextIndex(text);
            while (index != -1)
            {
                int endOfUrl = text.IndexOf(" ", index);
                if (endOfUrl == -1) endOfUrl = text.Length;
                text = text.Remove(index, endOfUrl - index);
                index = GetNextIndex(text);
            }
            return text;
        }

        private static int GetNextIndex(string text)
        {
            foreach (string starter in Starters)
            {
                int index = text.IndexOf(starter);
                if (index != -1) return index;
            }
            return -1;
        }
    }
}
