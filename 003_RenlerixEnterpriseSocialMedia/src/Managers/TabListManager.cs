/*
 * Keeps user lists for each tab. A reader-writer lock guards the tab-to-list dictionary, and each
 * list is locked on its own instance while it is changed or copied. Merging adds unknown lists.
 * For a list already stored, it always refreshes the access token, fills in the parent account
 * only when one is missing, and copies posts only when asked to. AddLists additionally prunes
 * lists that are absent from the new set.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.Managers
{
    public class TabListManager
    {
        /// <summary>
        /// Each value list is locked on its own instance; locker only guards adding, looking up and
        /// removing dictionary entries.
        /// </summary>
        private readonly IDictionary<UserTab, List<UserList>> lists;

        private readonly ReaderWriterLockSlim locker;

        public TabListManager()
        {
            locker = new ReaderWriterLockSlim();

            lists = new Dictionary<UserTab, List<UserList>>();
        }

        /// <summary>
        /// Example: stored [X, Y] and new [Y, Z] first give [X, Y, Z], with Y's token, missing
        /// parent and Posts updated from the incoming Y; the prune then leaves [Y, Z].
        /// </summary>
        public void AddLists(UserTab tab, List<UserList> newLists)
        {
            var list = AddList(tab);

            lock (list)
            {
                InsertLists(list, newLists, true);
                RemoveExtra(list, newLists);
            }
        }

        /// <summary>
        /// Returns a copy made under the list lock; an unknown tab gives an empty list without
        /// creating an entry.
        /// </summary>
        public List<UserList> Get(UserTab tab)
        {
            var list = GetList(tab);

            lock (list)
            {
                return list.ToList();
            }
        }

        public void InsertListsReplacePosts(UserTab tab, IEnumerable<UserList> newLists)
        {
            var list = AddList(tab);

            lock (list)
            {
                InsertLists(list, newLists, true);
            }
        }

        /// <summary>
        /// Unlike the account and token versions, lists already stored still get their access token
        /// and missing parent updated here; only Posts is left untouched.
        /// </summary>
        public void InsertNewLists(UserTab tab, IEnumerable<UserList> newLists)
        {
            var list = AddList(tab);

            lock (list)
            {
                InsertLists(list, newLists, false);
            }
        }

        public void Remove(UserTab tab)
        {
            try
            {
                locker.EnterWriteLock();

                lists.Remove(tab);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Does nothing for an unknown tab, because GetList returns a detached empty list.
        /// </summary>
        public void RemoveExtra(UserTab tab, List<UserList> newLists)
        {
            var list = GetList(tab);

            lock (list)
            {
                RemoveExtra(list, newLists);
            }
        }

        #region helpers

        /// <summary>
        /// Get-or-create under the write lock, so concurrent callers for a new tab share one list
        /// instance.
        /// </summary>
        private List<UserList> AddList(UserTab tab)
        {
            try
            {
                locker.EnterWriteLock();

                List<UserList> list;
                if (!lists.TryGetValue(tab, out list))
                {
                    lists[tab] = list = new List<UserList>();
                }
                return list;
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        private List<UserList> GetList(UserTab tab)
        {
            try
            {
                locker.EnterReadLock();

                List<UserList> list;
                return lists.TryGetValue(tab, out list) ? list : new List<UserList>();
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        /// <summary>
        /// Equality decides matches, and the stored instance is kept while fields are copied onto
        /// it from the incoming one.
        /// </summary>
        private void InsertLists(List<UserList> currentList, IEnumerable<UserList> newLists, bool replacePosts)
        {
            foreach (var list in newLists)
            {
                if (!currentList.Contains(list))
                {
                    currentList.Add(list);
                }
                else
                {
                    var target = currentList.Find(ul => ul.Equals(list));

                    target.AccessToken = list.AccessToken;
                    // An existing parent account is never overwritten; a missing one is filled
                    // from the incoming list.
                    if (!target.HasParentAccount)
                    {
                        target.ParentAccount = list.ParentAccount;
                    }
                    if (replacePosts)
                    {
                        target.Posts = list.Posts;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every stored list that newLists does not contain by equality; an empty newLists
        /// empties the tab.
        /// </summary>
        private void RemoveExtra(List<UserList> currentLists, List<UserList> newLists)
        {
            currentLists.RemoveAll(t => !newLists.Contains(t));
        }

        #endregion
    }
}
