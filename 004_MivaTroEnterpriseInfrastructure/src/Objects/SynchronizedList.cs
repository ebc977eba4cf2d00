/*
 * Wraps a List<TValue> behind a ReaderWriterLockSlim so several threads can share it. Queries take
 * the read lock, letting readers run together, while mutations take the exclusive write lock. Each
 * method holds the lock only for its own duration and releases it in a finally block, even when
 * the inner call throws. Methods that hand data back for later use, namely GetEnumerator, Select,
 * Where, ToList, ToArray and FindAll, return copies taken under the lock, so later writes do not
 * reach them and enumeration holds no lock. A sequence of calls, such as reading Count and then
 * indexing, is not atomic as a whole.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
#pragma warning disable 1591 // Disables warning if code is not commented

namespace MivaTro.Enterprise.Infrastructure.Objects
{
    public class SynchronizedList<TValue> : IEnumerable<TValue>
    {
        /// <summary>
        /// Never exposed; all access goes through the lock below, which keeps readers and writers
        /// apart.
        /// </summary>
        private readonly List<TValue> innerList;
        /// <summary>
        /// Built with the default constructor, so it does not allow recursion. A thread that
        /// already holds it and tries to enter again gets a LockRecursionException, for example
        /// from a predicate or action passed to this list that calls back into the same list.
        /// </summary>
        private readonly ReaderWriterLockSlim lockSlim;

        public SynchronizedList()
        {
            this.innerList = new List<TValue>();
            this.lockSlim = new ReaderWriterLockSlim();
        }

        /// <summary>
        /// The items are copied into a new list, so later changes to the source collection do not
        /// show here.
        /// </summary>
        public SynchronizedList(IEnumerable<TValue> collection)
        {
            this.innerList = new List<TValue>(collection);
            this.lockSlim = new ReaderWriterLockSlim();
        }

        /// <summary>
        /// Capacity only reserves room; the list starts empty, unlike an array of that length.
        /// </summary>
        public SynchronizedList(int capacity)
        {
            this.innerList = new List<TValue>(capacity);
            this.lockSlim = new ReaderWriterLockSlim();
        }

        /// <summary>
        /// The value may already be stale once the lock is released and another thread writes.
        /// </summary>
        public int Count
        {
            get
            {
                this.lockSlim.EnterReadLock();
                try
                {
                    return this.innerList.Count;
                }
                finally
                {
                    this.lockSlim.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Reading takes the shared lock and writing takes the exclusive one. An index outside 0 to
        /// Count-1 throws ArgumentOutOfRangeException, and finally still releases the lock.
        /// </summary>
        public TValue this[int index]
        {
            get
            {
                this.lockSlim.EnterReadLock();
                try
                {
                    return innerList[index];
                }
                finally
                {
                    this.lockSlim.ExitReadLock();
                }
            }

            set
            {
                this.lockSlim.EnterWriteLock();
                try
                {
                    innerList[index] = value;
                }
                finally
                {
                    this.lockSlim.ExitWriteLock();
                }
            }
        }

        public void Add(TValue value)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.Add(value);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        /// <summary>
        /// The containment check and the add happen under one write lock, so two threads offering
        /// equal values cannot both add them; equality follows the default comparer of TValue.
        /// Example: with 5 stored, TryAdd(5) returns false and leaves Count unchanged, while
        /// TryAdd(7) adds it and returns true.
        /// </summary>
        public bool TryAdd(TValue value)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                if (this.innerList.Contains(value))
                {
                    return false;
                }
                this.innerList.Add(value);
                return true;
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        /// <summary>
        /// The whole range is appended under one lock, so readers see none of it or all of it.
        /// Passing this same list as values throws LockRecursionException, because enumerating it
        /// needs the read lock while the write lock is held.
        /// </summary>
        public void AddRange(IEnumerable<TValue> values)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.AddRange(values);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public void Clear()
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.Clear();
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public bool Contains(TValue value)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.Contains(value);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// The match predicate runs while the read lock is held, so it must not modify this list.
        /// </summary>
        public bool Exists(Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.Exists(match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns default(TValue) when nothing matches, which cannot be told apart from a stored
        /// default value; FindIndex tells the two apart by returning -1.
        /// </summary>
        public TValue Find(Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.Find(match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// The result is a new List&lt;TValue&gt;; changes to it do not affect this list.
        /// </summary>
        public List<TValue> FindAll(Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.FindAll(match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Searches count items starting at startIndex. For example, startIndex 2 with count 3
        /// examines indexes 2, 3 and 4; a range beyond Count throws ArgumentOutOfRangeException.
        /// </summary>
        public int FindIndex(int startIndex, int count, Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.FindIndex(startIndex, count, match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public int FindIndex(int startIndex, Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.FindIndex(startIndex, match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public int FindIndex(Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.FindIndex(match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public TValue FindLast(Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.FindLast(match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Searches backward: startIndex is the first position examined and count runs toward the
        /// front. For example, startIndex 4 with count 3 examines indexes 4, 3 and 2.
        /// </summary>
        public int FindLastIndex(int startIndex, int count, Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.FindLastIndex(startIndex, count, match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public int FindLastIndex(int startIndex, Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.FindLastIndex(startIndex, match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public int FindLastIndex(Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.FindLastIndex(match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns default(TValue) for an empty list.
        /// </summary>
        public TValue FirstOrDefault()
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.FirstOrDefault();
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public TValue FirstOrDefault(Func<TValue, bool> predicate)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.FirstOrDefault(predicate);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// The action runs under the read lock for every item, so other readers may proceed but
        /// writers wait until all items are done. Calling a mutating method of this list from the
        /// action throws LockRecursionException.
        /// </summary>
        public void ForEach(Action<TValue> action)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                this.innerList.ForEach(action);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Enumerates a snapshot copied under the read lock. The lock is released before the caller
        /// iterates, so writes during iteration neither block nor disturb it; each call costs one
        /// copy of the list.
        /// </summary>
        public IEnumerator<TValue> GetEnumerator()
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.ToList().GetEnumerator();
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public int IndexOf(TValue item)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.IndexOf(item);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public int IndexOf(TValue item, int index)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.IndexOf(item, index);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Example: index 1 with count 2 looks only at positions 1 and 2; -1 means the item was not
        /// found in that range.
        /// </summary>
        public int IndexOf(TValue item, int index, int count)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.IndexOf(item, index, count);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public void Insert(int index, TValue item)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.Insert(index, item);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public void InsertRange(int index, IEnumerable<TValue> collection)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.InsertRange(index, collection);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public int LastIndexOf(TValue item)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.LastIndexOf(item);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// The search runs backward from index toward position 0.
        /// </summary>
        public int LastIndexOf(TValue item, int index)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.LastIndexOf(item, index);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public int LastIndexOf(TValue item, int index, int count)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.LastIndexOf(item, index, count);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns false when the value is absent; only the first equal item is removed.
        /// </summary>
        public bool Remove(TValue value)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                return this.innerList.Remove(value);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        /// <summary>
        /// The predicate runs under the write lock; the return value is the number of items
        /// removed.
        /// </summary>
        public int RemoveAll(Predicate<TValue> match)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                return this.innerList.RemoveAll(match);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public void RemoveAt(int index)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.RemoveAt(index);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes count items starting at index. For example, index 1 with count 2 removes
        /// positions 1 and 2 and shifts later items down by two.
        /// </summary>
        public void RemoveRange(int index, int count)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.RemoveRange(index, count);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public void Reverse()
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.Reverse();
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public void Reverse(int index, int count)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.Reverse(index, count);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        /// <summary>
        /// The selector is not applied here. Select is deferred, so the selector runs over the
        /// copied snapshot when the caller enumerates, after the lock has been released, and may
        /// therefore call back into this list.
        /// </summary>
        public IEnumerable<TResult> Select<TResult>(Func<TValue, TResult> selector)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.ToList().Select(selector);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// The index passed to the selector is the position within the snapshot taken at call time.
        /// </summary>
        public IEnumerable<TResult> Select<TResult>(Func<TValue, int, TResult> selector)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.ToList().Select(selector);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Uses the default comparer of TValue; if TValue cannot be compared, List&lt;T&gt;.Sort
        /// throws InvalidOperationException and the lock is still released.
        /// </summary>
        public void Sort()
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.Sort();
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public void Sort(Comparison<TValue> comparison)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.Sort(comparison);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public void Sort(IComparer<TValue> comparer)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.Sort(comparer);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        /// <summary>
        /// Only the count items from index are reordered; the rest keep their positions.
        /// </summary>
        public void Sort(int index, int count, IComparer<TValue> comparer)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerList.Sort(index, count, comparer);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public TValue[] ToArray()
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.ToArray();
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns a new list that the caller owns; it does not track later changes.
        /// </summary>
        public List<TValue> ToList()
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.ToList();
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns true for an empty list, since no item fails the match.
        /// </summary>
        public bool TrueForAll(Predicate<TValue> match)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.TrueForAll(match);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Like Select, the filter is deferred and runs against a snapshot after the lock is
        /// released.
        /// </summary>
        public IEnumerable<TValue> Where(Func<TValue, bool> predicate)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.ToList().Where(predicate);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public IEnumerable<TValue> Where(Func<TValue, int, bool> predicate)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerList.ToList().Where(predicate);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Non-generic enumeration uses the same snapshot as the generic GetEnumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
