/*
 * Keeps a separate list of blacklisted posts for each UserTab, with a dictionary lock for lookups
 * and a per-list lock for contents. Both Add overloads get the tab's list through GetList, then
 * pass each item to Insert under that list's lock. Insert skips duplicates and caps each list at
 * MaxItems entries. Clean prunes stale entries, GetCopyOfPosts returns a snapshot, and Clear and
 * Remove empty or drop a tab's list.
 */
namespace Renlerix.Enterprise.SocialMedia.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Renlerix.Enterprise.SocialMedia.Objects;

    public class TabBlacklistManager
    {
        /// <summary>
        /// Per-tab limit that Insert enforces by trimming the front of the list.
        /// </summary>
        private const Int32 MaxItems = 2000;
        private readonly IDictionary<UserTab, List<BlacklistedPost>> blacklists;
        private readonly TimeSpan postLifetime;

        public TabBlacklistManager()
        {
            blacklists = new Dictionary<UserTab, List<BlacklistedPost>>();
            // One day: Clean removes any entry whose TimeStamp is at least this far behind
            // DateTime.Now.
            postLifetime = new TimeSpan(1, 0, 0, 0);
        }

        public void Add(UserTab tab, IEnumerable<UserPost> userPosts)
        {
            List<BlacklistedPost> list = GetList(tab);

            lock(list)
            {
                foreach(UserPost userPost in userPosts)
                {
                    BlacklistedPost blacklistedPost = new BlacklistedPost
                                             {
                                                 Id = userPost.Id,
                                                 Source = userPost.PostType
                                             };

                    Insert(list, blacklistedPost);
                }
            }
        }
        
        public void Add(UserTab tab, IEnumerable<BlacklistedPost> blacklist)
        {
            List<BlacklistedPost> list = GetList(tab);

            lock (list)
            {
                foreach (BlacklistedPost item in blacklist)
                {
                    Insert(list, item);
                }
            }
        }

        public void Clean(UserTab tab)
        {
            List<BlacklistedPost> list = GetList(tab);

            lock (list)
            {
                // An entry stamped 25 hours ago is removed, while one stamped 23 hours ago is
                // kept.
                list.RemoveAll(i => DateTime.Now - i.TimeStamp >= postLifetime);
            }
        }

        public List<BlacklistedPost> GetCopyOfPosts(UserTab tab)
        {
            List<BlacklistedPost> list = GetList(tab);

            lock(list)
            {
                return list.ToList();
            }
        }

        public void Clear(UserTab tab)
        {
            // Uses TryGetValue instead of GetList, so clearing a tab that has no list does not
            // create an empty one.
            lock (blacklists)
            {
                List<BlacklistedPost> list;
                if (blacklists.TryGetValue(tab, out list))
                {
                    lock (list)
                    {
                        list.Clear();
                    }
                }
            }
        }

        public void Remove(UserTab tab)
        {
            lock (blacklists)
            {
                blacklists.Remove(tab);
            }
        }

        /// <summary>
        /// Creates and stores an empty list the first time a tab is seen. Add, Clean and
        /// GetCopyOfPosts therefore register an unknown tab.
        /// </summary>
        private List<BlacklistedPost> GetList(UserTab tab)
        {
            List<BlacklistedPost> list;

            lock(blacklists)
            {
                if (!blacklists.TryGetValue(tab, out list))
                {
                    blacklists[tab] = list = new List<BlacklistedPost>();
                }
            }

            return list;
        }

        /// <summary>
        /// Runs under the caller's list lock. With 2000 entries, extraItems is 0, so the entry at
        /// index 0 (the earliest added) is removed before adding and the count stays 2000. With
        /// 1999 entries, nothing is removed.
        /// </summary>
        private void Insert(List<BlacklistedPost> list, BlacklistedPost post)
        {
            if(list.Contains(post))
            {
                return;
            }

            int extraItems = list.Count - MaxItems;
            if(extraItems >= 0)
            {
                list.RemoveRange(0, extraItems + 1);
            }

            list.Add(post);
        }
    }
}
