namespace Renlerix.Enterprise.SocialMedia.Workers
{
    using System.Collections.Generic;
    using System.Linq;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Objects.Preservables;

    /// <summary>
    /// Rewrites and filters input posts in place. Posts already outputted are never rewritten or
    /// removed.
    /// </summary>
    public class PostManipulator
    {
        private readonly ApplicationController applicationController;

        public PostManipulator(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
        }

        /// <summary>
        /// Collections that are null in the save file are skipped.
        /// </summary>
        public void ManipulateAll(InputPostsPreservable saveFile)
        {
            if (saveFile.Accounts != null)
            {
                foreach (var account in saveFile.Accounts)
                {
                    this.FindReplaceAndFilter(account.Posts);
                }
            }

            if (saveFile.SearchTokens != null)
            {
                foreach (var token in saveFile.SearchTokens)
                {
                    this.FindReplaceAndFilter(token.Posts);
                }
            }

            if (saveFile.UserLists != null)
            {
                foreach (var list in saveFile.UserLists)
                {
                    this.FindReplaceAndFilter(list.Posts);
                }
            }
        }

        public void FindReplaceAndFilter(List<UserPost> posts)
        {
            // Find and replace runs first, so filters see the rewritten text.
            this.FindReplaceInPosts(posts);
            this.FilterPosts(posts);
        }

        private void FilterPosts(List<UserPost> posts)
        {
            // The list of posts to drop is built first, so FilterThis runs once per post before
            // the list is changed.
            var toRemove = posts.Where(post => this.applicationController.FilterManager.FilterThis(post) && !post.Outputted).ToList();
            posts.RemoveAll(toRemove.Contains);
        }

        private void FindReplaceInPosts(IEnumerable<UserPost> posts)
        {
            foreach (var post in posts)
            {
                if (post.Outputted)
                {
                    continue;
                }

                this.applicationController.FindReplaceManager.FindAndReplaceInPost(post);
            }
        }
    }
}
