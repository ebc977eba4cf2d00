/*
 * Keeps a list of search tokens for each tab, using the same pattern of a dictionary lock followed
 * by a lock on each list as the account and list managers. Merges add tokens that are not already
 * present by equality. They can copy posts onto stored tokens, and AddTokens also prunes tokens
 * that are absent from the new set. InsertToken alone appends without checking equality. Get hands
 * out copies, so callers never enumerate the live list.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using MivaTro.Enterprise.Infrastructure.Objects;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.Managers
{
    public class TabSearchTokenManager
    {
        private readonly ReaderWriterLockSlim locker;
        /// <summary>
        /// Per-tab token lists; every access still goes through locker, and each list is locked on
        /// its own instance during changes.
        /// </summary>
        private readonly SynchronizedDictionary<UserTab, List<SearchToken>> tokens;

        public TabSearchTokenManager()
        {
            locker = new ReaderWriterLockSlim();

            tokens = new SynchronizedDictionary<UserTab, List<SearchToken>>();
        }

        /// <summary>
        /// Example: stored [t1, t2] merged with [t2, t3] becomes [t1, t2, t3] with t2's Posts
        /// replaced, and the prune then leaves [t2, t3].
        /// </summary>
        public void AddTokens(UserTab tab, List<SearchToken> searchTokens)
        {
            var list = AddList(tab);

            lock (list)
            {
                InsertTokens(list, searchTokens, true);
                RemoveExtra(list, searchTokens);
            }
        }

        /// <summary>
        /// Copies the list under its lock; an unknown tab yields an empty list without adding an
        /// entry.
        /// </summary>
        public List<SearchToken> Get(UserTab tab)
        {
            var searchTokenList = GetList(tab);

            lock (searchTokenList)
            {
                return searchTokenList.ToList();
            }
        }

        /// <summary>
        /// Adds only tokens not already present; matching stored tokens keep their Posts.
        /// </summary>
        public void InsertNewTokens(UserTab tab, IEnumerable<SearchToken> searchTokens)
        {
            var list = AddList(tab);

            lock (list)
            {
                InsertTokens(list, searchTokens, false);
            }
        }

        /// <summary>
        /// Appends without an equality check, so a token already in the list is added a second
        /// time.
        /// </summary>
        public void InsertToken(UserTab tab, SearchToken token)
        {
            var list = AddList(tab);

            lock (list)
            {
                list.Add(token);
            }
        }

        /// <summary>
        /// Adds missing tokens and copies Posts onto matches, without removing anything.
        /// </summary>
        public void InsertTokensReplacePosts(UserTab tab, IEnumerable<SearchToken> searchTokens)
        {
            var list = AddList(tab);

            lock (list)
            {
                InsertTokens(list, searchTokens, true);
            }
        }

        public void Remove(UserTab tab)
        {
            try
            {
                locker.EnterWriteLock();

                tokens.Remove(tab);
            }
            finally { locker.ExitWriteLock(); }
        }

        /// <summary>
        /// Unknown tabs get a detached empty list from GetList, so nothing is pruned.
        /// </summary>
        public void RemoveExtra(UserTab tab, List<SearchToken> newTokens)
        {
            var list = GetList(tab);

            lock (list)
            {
                RemoveExtra(list, newTokens);
            }
        }

        #region helpers

        /// <summary>
        /// Get-or-create under the write lock, so every caller for a tab locks the same list
        /// instance afterwards.
        /// </summary>
        private List<SearchToken> AddList(UserTab tab)
        {
            try
            {
                locker.EnterWriteLock();

                List<SearchToken> tokenList;
                if (!tokens.TryGetValue(tab, out tokenList))
                {
                    tokens[tab] = tokenList = new List<SearchToken>();
                }
                return tokenList;
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Read-only lookup; a missing tab gets a fresh empty list that is never stored.
        /// </summary>
        private List<SearchToken> GetList(UserTab tab)
        {
            try
            {
                locker.EnterReadLock();

                List<SearchToken> tokenList;
                return tokens.TryGetValue(tab, out tokenList) ? tokenList : new List<SearchToken>();
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        /// <summary>
        /// Matches by equality, and the stored token instance is kept; with replacePosts only its
        /// Posts is replaced by the incoming token's.
        /// </summary>
        private void InsertTokens(List<SearchToken> currentTokens, IEnumerable<SearchToken> newTokens, bool replacePosts)
        {
            foreach (var token in newTokens)
            {
                if (!currentTokens.Contains(token))
                {
                    currentTokens.Add(token);
                }
                else if (replacePosts)
                {
                    currentTokens.Find(tok => tok.Equals(token)).Posts = token.Posts;
                }
            }
        }

        /// <summary>
        /// Keeps only tokens that newTokens contains by equality; an empty newTokens clears the
        /// tab's list.
        /// </summary>
        private void RemoveExtra(List<SearchToken> currentList, List<SearchToken> newTokens)
        {
            currentList.RemoveAll(t => !newTokens.Contains(t));
        }

        #endregion
    }
}
