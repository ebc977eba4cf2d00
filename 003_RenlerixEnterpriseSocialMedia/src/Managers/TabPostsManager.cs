/*
 * Tracks posts per tab in two separate stores, input and output, each a dictionary from tab to
 * post list. Each dictionary has its own ReaderWriterLockSlim, held only to look up or create a
 * tab's list. Work on the list itself happens afterwards, under a lock on that list object.
 * Inserts create a tab's list on demand, while reads, clears and single-post removals on an
 * unknown tab act on a throwaway empty list and change nothing. GetAllPosts and GetAllOutputPosts
 * merge the lists into one deduplicated result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Managers
{
    public class TabPostsManager
    {
        private readonly ReaderWriterLockSlim inputLocker;
        /// <summary>
        /// The dictionary is guarded by inputLocker; each list value is guarded by locking the list
        /// itself.
        /// </summary>
        private readonly Dictionary<UserTab, List<UserPost>> inputPosts;

        private readonly ReaderWriterLockSlim outputLocker;
        private readonly Dictionary<UserTab, List<UserPost>> outputPosts;

        public TabPostsManager()
        {
            this.inputLocker = new ReaderWriterLockSlim();
            this.outputLocker = new ReaderWriterLockSlim();

            this.inputPosts = new Dictionary<UserTab, List<UserPost>>();
            this.outputPosts = new Dictionary<UserTab, List<UserPost>>();
        }

        public void ClearInputPosts(UserTab tab)
        {
            // For an unknown tab this clears a new empty list, so the call has no effect.
            var posts = GetInput(tab);
            lock (posts)
            {
                posts.Clear();
            }
        }

        public void ClearOutputPosts(UserTab tab)
        {
            var posts = GetOutput(tab);
            lock (posts)
            {
                posts.Clear();
            }
        }

        public List<UserPost> GetCopyOfInput(UserTab tab)
        {
            var posts = GetInput(tab);
            lock (posts)
            {
                // The copy is taken under the list's lock, so the caller can enumerate it while
                // inserts continue.
                return posts.ToList();
            }
        }

        public List<UserPost> GetCopyOfOutput(UserTab tab)
        {
            var posts = GetOutput(tab);
            lock (posts)
            {
                return posts.ToList();
            }
        }

        public void InsertToInput(UserTab tab, IEnumerable<UserPost> posts)
        {
            // Unlike the Get paths, this creates and stores the tab's list if it is missing, so
            // posts for a new tab are kept.
            var currentPosts = AddList(tab, this.inputPosts, this.inputLocker);
            lock (currentPosts)
            {
                InsertPosts(currentPosts, posts);
            }
        }

        public void InsertToOutput(UserTab tab, IEnumerable<UserPost> posts)
        {
            var currentPosts = AddList(tab, this.outputPosts, this.outputLocker);
            lock (currentPosts)
            {
                InsertPosts(currentPosts, posts);
            }
        }

        public void RemoveInput(UserTab tab)
        {
            try
            {
                this.inputLocker.EnterWriteLock();
                // Drops the tab and all its input posts; output posts for the tab are untouched.
                this.inputPosts.Remove(tab);
            }
            finally
            {
                this.inputLocker.ExitWriteLock();
            }
        }

        public void RemoveOutput(UserTab tab)
        {
            try
            {
                this.outputLocker.EnterWriteLock();
                this.outputPosts.Remove(tab);
            }
            finally
            {
                this.outputLocker.ExitWriteLock();
            }
        }

        public void RemovePostFromInput(UserTab tab, UserPost post)
        {
            var posts = GetInput(tab);
            lock (posts)
            {
                posts.Remove(post);
            }
        }

        public void RemovePostFromOutput(UserTab tab, UserPost post)
        {
            var posts = GetOutput(tab);
            lock (posts)
            {
                posts.Remove(post);
            }
        }

        public void ReplaceOutputPosts(UserTab tab, IEnumerable<UserPost> userPosts)
        {
            try
            {
                this.outputLocker.EnterWriteLock();
                // Stores a new list built from userPosts, replacing the tab's old list object
                // instead of clearing it.
                this.outputPosts[tab] = new List<UserPost>(userPosts);
            }
            finally
            {
                this.outputLocker.ExitWriteLock();
            }
        }

        // add list if needed, and then return it
        private List<UserPost> AddList(UserTab tab, Dictionary<UserTab, List<UserPost>> dictionary, ReaderWriterLockSlim locker)
        {
            try
            {
                locker.EnterWriteLock();
                List<UserPost> list;
                // Takes the write lock because the list may be created here; InsertToInput and
                // InsertToOutput rely on this to register a tab.
                if (!dictionary.TryGetValue(tab, out list))
                {
                    list = new List<UserPost>();
                    dictionary[tab] = list;
                }
                return list;
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        private List<UserPost> GetInput(UserTab tab)
        {
            return GetList(tab, this.inputPosts, this.inputLocker);
        }

        private List<UserPost> GetList(UserTab tab, Dictionary<UserTab, List<UserPost>> dictionary, ReaderWriterLockSlim locker)
        {
            try
            {
                locker.EnterReadLock();
                List<UserPost> posts;
                // Returns the stored list itself, not a copy; callers lock on it before any use.
                return dictionary.TryGetValue(tab, out posts) ? posts : new List<UserPost>();
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        private List<UserPost> GetOutput(UserTab tab)
        {
            return GetList(tab, this.outputPosts, this.outputLocker);
        }

        private void InsertPosts(List<UserPost> currentPosts, IEnumerable<UserPost> newPosts)
        {
            foreach (var post in newPosts)
            {
                // Contains uses UserPost equality, so posts already present or repeated within the
                // batch are skipped. New posts go to the end in batch order.
                if (!currentPosts.Contains(post))
                    currentPosts.Add(post);
            }
        }
        public IEnumerable<UserPost> GetAllPosts(){

            try{
                // Both store locks are held while the lists are read, output first, then input.
                this.outputLocker.EnterReadLock();
                this.inputLocker.EnterReadLock();

                HashSet<UserPost> uniquePosts = new HashSet<UserPost>();
                // Each per-tab list is read under its own lock, so an insert running at the
                // same moment on a tab cannot break the enumeration.
                foreach(List<UserPost> list in this.inputPosts.Values)
                    lock (list)
                        uniquePosts.UnionWith(list);
                foreach(List<UserPost> list in this.outputPosts.Values)
                    lock (list)
                        uniquePosts.UnionWith(list);

                // A post present in several tabs or in both stores appears once; the HashSet gives
                // no particular order.
                return uniquePosts.ToList();
            
            }finally{

                this.outputLocker.ExitReadLock();
                this.inputLocker.ExitReadLock();

            }
        
            
            
        }
        public IEnumerable<UserPost> GetAllOutputPosts(){
        
            try{
                this.outputLocker.EnterReadLock();

                HashSet<UserPost> uniquePosts = new HashSet<UserPost>();
                
                foreach(List<UserPost> list in this.outputPosts.Values)
                    lock (list)
                        uniquePosts.UnionWith(list);

                // Same merge, over the output lists only, under the output lock.
                return uniquePosts.ToList();
            
            }finally{

                this.outputLocker.ExitReadLock();
            }

        }
    }
}
