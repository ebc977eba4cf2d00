/*
 * Holds a deduplicated set of filter words and decides whether a post should be filtered. Writers
 * take the write lock. FilterThis works on a copy taken under the read lock, so the matching
 * itself runs without holding it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlerix.Enterprise.SocialMedia.Objects;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace Renlerix.Enterprise.SocialMedia.Managers.Global
{
    public class FilterManager
    {
        private readonly ReaderWriterLockSlim locker;
        private readonly IList<FilterWord> words;

        public FilterManager()
        {
            this.locker = new ReaderWriterLockSlim();
            this.words = new List<FilterWord>();
        }

        public void Add(FilterWord word)
        {
            try
            {
                this.locker.EnterWriteLock();
                AddInner(word);
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        public bool FilterThis(UserPost post)
        {
            // True if any word hits; an empty word list filters nothing.
            return GetCopyOfAll().Any(word => CheckAgainstFilter(post, word));
        }

        public IList<FilterWord> GetCopyOfAll()
        {
            try
            {
                this.locker.EnterReadLock();
                return this.words.ToList();
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        public void Insert(IEnumerable<FilterWord> filterWords)
        {
            try
            {
                this.locker.EnterWriteLock();
                // Duplicates are skipped against both existing words and earlier items in the same
                // batch.
                foreach (var word in filterWords)
                    AddInner(word);
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        public void Replace(IEnumerable<FilterWord> newWords)
        {
            try
            {
                this.locker.EnterWriteLock();
                // Clearing and refilling under one write lock means readers see either the old set
                // or the new one, never an empty gap.
                this.words.Clear();
                foreach (var word in newWords)
                    AddInner(word);
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        private void AddInner(FilterWord word)
        {
            if (!this.words.Contains(word))
                this.words.Add(word);
        }

        private bool CheckAgainstFilter(UserPost post, FilterWord word)
        {
            // A word matches as a case-insensitive substring of the text, so "spam" hits "No
            // SPAMMING". It also matches when it equals the whole user name, ignoring case.
            return post.Text.IndexOf(word.Word, System.StringComparison.OrdinalIgnoreCase) > -1 ||
                   post.User.EqualsIgnoreCase(word.Word);
        }
    }
}
