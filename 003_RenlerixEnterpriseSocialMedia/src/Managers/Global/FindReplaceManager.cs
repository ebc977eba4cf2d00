/*
 * Keeps an ordered, deduplicated list of find/replace pairs and rewrites post text with them.
 * Pairs are added under the write lock, and FindAndReplaceInPost applies a copy taken under the
 * read lock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlerix.Enterprise.SocialMedia.Objects;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace Renlerix.Enterprise.SocialMedia.Managers.Global
{
    public class FindReplaceManager
    {
        private readonly ReaderWriterLockSlim locker;
        private readonly IList<FindReplacePair> pairs;

        public FindReplaceManager()
        {
            this.locker = new ReaderWriterLockSlim();
            this.pairs = new List<FindReplacePair>();
        }

        public void FindAndReplaceInPost(UserPost post)
        {
            // Working on a copy lets a concurrent Replace run without changing the pairs used
            // midway.
            var current = GetCopyOfAll();
            
            var text = post.Text;

            foreach (var pair in current)
            {
                // Each pair runs on text already changed by earlier ones, so order matters: pairs
                // a to b, then b to c, turn "a" into "c".
                text = text.ReplaceAllIgnoreCase(pair.Find, pair.Replace);
            }

            // The post is changed in place; its Text is assigned once, after all pairs have run.
            post.Text = text;
        }

        public IList<FindReplacePair> GetCopyOfAll()
        {
            try
            {
                this.locker.EnterReadLock();
                return this.pairs.ToList();
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        public void Insert(IEnumerable<FindReplacePair> newPairs)
        {
            try
            {
                this.locker.EnterWriteLock();
                foreach (var pair in newPairs)
                    AddInner(pair);
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        public void Replace(IEnumerable<FindReplacePair> newPairs)
        {
            try
            {
                this.locker.EnterWriteLock();
                this.pairs.Clear();
                foreach (var pair in newPairs)
                    AddInner(pair);
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        private void AddInner(FindReplacePair pair)
        {
            // Uses FindReplacePair equality; of two equal pairs, the first keeps its position.
            if (!this.pairs.Contains(pair))
                this.pairs.Add(pair);
        }
    }
}
