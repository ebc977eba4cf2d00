/*
 * Fetches lists and posts through the ApiController and merges them into a tab's accounts, user
 * lists and search tokens. SetPostsForAllFilters walks all three kinds of filter, and every fetch
 * ends in AddPosts, which merges a batch into the filter's Posts. The ApplicationController and
 * TabController are shared with the rest of the program and supply the managers that say which
 * accounts, lists and tokens belong to a tab.
 */
using System.Linq;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Workers.Api;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Renlerix.Enterprise.SocialMedia.Workers
{
    public class PostSetter
    {
        private readonly ApiController apiController;
        private readonly ApplicationController applicationController;
        private readonly TabController tabController;

        public PostSetter(ApplicationController applicationController, TabController tabController, ApiController
            apiController)
        {
            this.applicationController = applicationController;
            this.tabController = tabController;
            this.apiController = apiController;
        }

        /// <summary>
        /// Collects every list returned for every account of the tab, registering each batch with
        /// both the application-wide account manager and the tab's list manager; sortedLists ends
        /// up as the union of all of them.
        /// </summary>
        public void SetAccountsLists(UserTab userTab, UserTabPage page)
        {
            var accounts = tabController.AccountManager.Get(userTab);

            var sortedLists = new List<UserList>();

            foreach (var account in accounts)
            {
                var lists = apiController.GetListsFor(account, page);
                applicationController.AccountManager.InsertLists(account, lists);
                tabController.ListManager.InsertNewLists(userTab, lists);
                sortedLists.AddRange(lists);
            }
            // Tab lists that were not returned are pruned only outside offline mode; in offline
            // mode the tab keeps every list it already had.
            if (!applicationController.OfflineMode)
            {
                tabController.ListManager.RemoveExtra(userTab, sortedLists);
            }
        }

        public void SetPostsForAccount(Account account, int numPosts, UserTabPage page)
        {
            AddPosts(account, apiController.GetPostsForAccount(account, numPosts, page));
        }

        /// <summary>
        /// All three kinds of filter use the tab's NumberPosts as the fetch size; lists are fetched
        /// in parallel, while accounts and tokens are fetched one after another.
        /// </summary>
        public void SetPostsForAllFilters(UserTab tab, UserTabPage page)
        {
            var accounts = tabController.AccountManager.Get(tab);
            foreach (var account in accounts)
            {
                SetPostsForAccount(account, tab.GeneralOptions.NumberPosts, page);
            }
            var lists = tabController.ListManager.Get(tab);
            SetPostsForLists(lists, tab.GeneralOptions.NumberPosts, page);
            var searchTokens = tabController.SearchTokenManager.Get(tab);
            foreach (var searchToken in searchTokens)
            {
                SetPostsForSearchToken(searchToken, tab.GeneralOptions.NumberPosts, page);
            }
        }

        public void SetPostsForList(UserList list, int numPosts, UserTabPage page)
        {
            SetPostsForList(list, apiController.GetPostsForList(list, numPosts, page));
        }

        public void SetPostsForSearchToken(SearchToken token, int numPosts, UserTabPage page)
        {
            AddPosts(token,
                apiController.SearchFor(token, numPosts, page));
        }

        private void SetPostsForList(UserList list, List<UserPost> posts)
        {
            AddPosts(list, posts);
        }

        /// <summary>
        /// Merges by UserPost.Equals rather than by reference: an unseen post is appended, and a
        /// post already present keeps its old instance, only taking the new AvatarUrl when its own
        /// is empty. When Posts is null, the fetched list itself becomes the filter's list, so
        /// later merges change that same list object.
        /// </summary>
        private void AddPosts(IFilterType filter, List<UserPost> posts)
        {
            if (filter.Posts == null)
            {
                filter.Posts = posts;
                return;
            }
            foreach (UserPost post in posts)
            {
                UserPost newPost = post;
                UserPost oldPost = filter.Posts.FirstOrDefault(i => i.Equals(newPost));
                if (oldPost == null)
                {
                    filter.Posts.Add(newPost);
                }
                else if (!string.IsNullOrEmpty(newPost.AvatarUrl))
                {
                    if (string.IsNullOrEmpty(oldPost.AvatarUrl))
                    {
                        oldPost.AvatarUrl = newPost.AvatarUrl;
                    }
                }
            }
            // For a ShoutTab Account whose name matches an existing tab, Posts is trimmed to
            // exactly the latest batch. ToList snapshots the difference so that Remove does not
            // change Posts while it is being enumerated.
            if (filter.SocialMediaDataSourceType == SocialMediaDataSourceType.ShoutTab &&
                filter is Account && applicationController.UserTabManager.TabExists(filter.Name))
            {
                foreach (UserPost userPost in filter.Posts.Except(posts).ToList())
                {
                    filter.Posts.Remove(userPost);
                }
            }
        }

        /// <summary>
        /// Each thread puts an empty list in the dictionary before fetching, so the merge runs on
        /// the calling thread only after every Join, and AddPosts never runs concurrently. If the
        /// same list object appears twice, TryAdd keeps only the first thread's list.
        /// </summary>
        private void SetPostsForLists(IList<UserList> lists, int numberPosts, UserTabPage page)
        {
            var threads = new List<Thread>();
            var listsAndPosts = new ConcurrentDictionary<UserList, List<UserPost>>();
            for (int i = 0; i < lists.Count; i++)
            {
                UserList list = lists[i];
                Thread thread = ThreadFactory.Create(delegate()
                {
                    var posts = new List<UserPost>();
                    listsAndPosts.TryAdd(list, posts);
                    posts.AddRange(apiController.GetPostsForList(list, numberPosts, page));
                }, list.Id, true);
                threads.Add(thread);
                thread.Start();
            }
            foreach (Thread thread in threads)
            {
                thread.Join();
            }
            foreach (KeyValuePair<UserList, List<UserPost>> keyValuePair in listsAndPosts)
            {
                if (keyValuePair.Key != null)
                {
                    SetPostsForList(keyValuePair.Key, keyValuePair.Value);
                }
            }
        }
    }
}
