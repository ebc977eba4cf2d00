/*
 * Collects the posts behind the tab shown by a UserTabPage: account timelines, each account's
 * lists and the tab's saved searches. The ...ForInput variants keep only posts whose Outputted
 * flag is false. GetPostsForList chooses the source from the filter's Id, and moderator and
 * favorite messages come from application-wide collections rather than from the tab.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers
{
    using System.Collections.Generic;
    using System.Linq;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Objects.Filters;
    using Renlerix.Enterprise.SocialMedia.UserInterface;

    public class PostFetcher
    {
        private readonly ApplicationController applicationController;
        private readonly TabController tabController;

        public PostFetcher(ApplicationController applicationController, TabController tabController)
        {
            this.applicationController = applicationController;
            this.tabController = tabController;
        }

        /// <summary>
        /// Posts are appended in this order: each account's own posts, then that account's lists,
        /// then every search token. Nothing is de-duplicated, so a post held by both an account and
        /// one of its lists appears twice.
        /// </summary>
        public IEnumerable<UserPost> GetAllPosts(UserTabPage view)
        {
            var tab = this.applicationController.UserTabManager.Get(view);
            var allPosts = new List<UserPost>();

            foreach (var account in this.tabController.AccountManager.Get(tab))
            {
                allPosts.AddRange(account.Posts);
                foreach (var list in this.tabController.GetTabListsForAccount(tab, account))
                {
                    allPosts.AddRange(list.Posts);
                }
            }

            foreach (var token in this.tabController.SearchTokenManager.Get(tab))
            {
                allPosts.AddRange(token.Posts);
            }

            return allPosts;
        }

        public List<UserPost> GetAllPostsForInput(UserTabPage view)
        {
            return this.GetAllPosts(view).Where(t => !t.Outputted).ToList();
        }

        /// <summary>
        /// Any Id not named in a case falls to the default branch, which treats the filter as a
        /// UserList and searches the tab's lists for it.
        /// </summary>
        public IEnumerable<UserPost> GetPostsForList(IFilterType newList, UserTabPage view)
        {
            switch (newList.Id)
            {
                case UserList.AllPostsId:
                    return this.GetAllPostsForInput(view);
                case Account.AccountId:
                    return this.GetPostsForAccountForInput(newList as Account);
                case ModeratorMessages.ModMessagesId:
                    // Moderator and favorite messages are copied into a new list without the
                    // Outputted filter and regardless of the view.
                    return
                        this.applicationController.ModeratorMessages.Posts.ToList();
                case FavoriteMessages.FavoriteMessagesId:
                    return this.applicationController.FavoriteMessages.Posts.ToList();
                case SearchToken.SearchTokenId:
                    return this.GetPostsForSearchTokenForInput(view, newList as SearchToken);
                default:
                    return this.GetPostsForListForInput(view, newList as UserList);
            }
        }

        /// <summary>
        /// Users are matched by exact string equality, and posts already outputted are included.
        /// </summary>
        public IList<UserPost> GetPostsForUser(UserTabPage view, string user)
        {
            return this.GetAllPosts(view).Where(i => i.User == user).ToList();
        }

        private IEnumerable<UserPost> GetPostsForAccountForInput(Account account)
        {
            var messages = new List<UserPost>();
            messages.AddRange(account.Posts);
            return messages.Where(t => !t.Outputted).ToList();
        }

        private IEnumerable<UserPost> GetPostsForListForInput(UserTabPage view, UserList list)
        {
            var tab = this.applicationController.UserTabManager.Get(view);
            // The first list that Equals the requested one is used, and its posts are snapshotted
            // before filtering. An unknown list yields an empty list rather than null.
            foreach (var l in this.tabController.ListManager.Get(tab))
            {
                if (l.Equals(list))
                {
                    return l.Posts.ToList().Where(t => !t.Outputted).ToList();
                }
            }

            return new List<UserPost>();
        }

        private IEnumerable<UserPost> GetPostsForSearchTokenForInput(UserTabPage view, SearchToken token)
        {
            var tab = this.applicationController.UserTabManager.Get(view);
            // Search tokens are located the same way as lists above.
            foreach (var searchToken in this.tabController.SearchTokenManager.Get(tab))
            {
                if (searchToken.Equals(token))
                {
                    return searchToken.Posts.ToList().Where(t => !t.Outputted).ToList();
                }
            }

            return new List<UserPost>();
        }
    }
}
