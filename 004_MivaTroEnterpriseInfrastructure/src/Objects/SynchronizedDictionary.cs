/*
 * Every member holds the lock around exactly one call on the inner Dictionary and releases it in
 * finally. Readers therefore run concurrently and writers run exclusively. No operation spans two
 * calls, so a TryGetValue followed by an Add is not atomic. The lock uses the default no-recursion
 * policy, so entering it again on a thread that already holds it throws LockRecursionException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
#pragma warning disable 1591 // Disables warning if code is not commented

namespace MivaTro.Enterprise.Infrastructure.Objects
{
    /// <summary>
    /// A Dictionary&lt;TKey, TValue&gt; guarded by one ReaderWriterLockSlim, like SynchronizedList.
    /// Enumeration walks a copy taken under the read lock, so the dictionary may change meanwhile.
    /// </summary>
    public class SynchronizedDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        private readonly Dictionary<TKey, TValue> innerDictionary;
        private readonly ReaderWriterLockSlim lockSlim;

        public SynchronizedDictionary()
        {
            this.innerDictionary = new Dictionary<TKey, TValue>();
            this.lockSlim = new ReaderWriterLockSlim();
        }

        public TValue this[TKey key]
        {
            get
            {
                this.lockSlim.EnterReadLock();
                try
                {
                    // A missing key throws KeyNotFoundException, and the finally block still
                    // releases the read lock.
                    return this.innerDictionary[key];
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
                    // Adds the key or overwrites its value, unlike Add, which throws
                    // ArgumentException on a duplicate key.
                    this.innerDictionary[key] = value;
                }
                finally
                {
                    this.lockSlim.ExitWriteLock();
                }
            }
        }

        public void Add(TKey key, TValue value)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                this.innerDictionary.Add(key, value);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public bool Remove(TKey key)
        {
            this.lockSlim.EnterWriteLock();
            try
            {
                // Returns false when the key is absent.
                return this.innerDictionary.Remove(key);
            }
            finally
            {
                this.lockSlim.ExitWriteLock();
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            this.lockSlim.EnterReadLock();
            try
            {
                return this.innerDictionary.TryGetValue(key, out value);
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            this.lockSlim.EnterReadLock();
            try
            {
                // ToList copies the pairs while the read lock is held. The returned enumerator
                // walks that snapshot after the lock is released, so later writes neither break it
                // nor appear in it.
                return this.innerDictionary.ToList().GetEnumerator();
            }
            finally
            {
                this.lockSlim.ExitReadLock();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
