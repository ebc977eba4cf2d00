/*
 * Entries are stored in insertion order in a dense array and also chained through the bucket
 * heads. Find walks only one chain, while enumeration walks entries 0 to count-1. Entries come
 * from the subclass through CreateEntry and get the parent list, the name and a cached hash.
 * Nothing removes an entry, so count only grows. Both arrays are allocated lazily on the first
 * insert, and until then every lookup returns null.
 */
namespace MivaTro.Enterprise.Infrastructure.Objects
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A hash table of property entries keyed by name. Each entry keeps its own hash code and the
    /// index of the next entry in its bucket; buckets hold an entry index plus one (0 is empty).
    /// </summary>
    public abstract class PropertyTable<TEntry, TProperty> : IPropertyTable
        where TEntry : PropertyEntry, TProperty
        where TProperty : IProperty
    {
        private readonly IPropertyList parent;
        private int[] buckets;
        private TEntry[] entries;
        private int count;

        protected PropertyTable(IPropertyList parent)
        {
            this.parent = parent;
        }

        public int Count
        {
            get
            {
                return this.count;
            }
        }

        /// <summary>
        /// Gets the value of a property (null when there is none), or sets it, adding the entry.
        /// </summary>
        public object this[string name]
        {
            get
            {
                var entry = this.Find(name);
                return entry == null ? null : entry.Value;
            }

            // Find runs first, so assigning the same name again overwrites the existing entry
            // instead of adding a second one.
            set
            {
                (this.Find(name) ?? this.Insert(name)).Value = value;
            }
        }

        IProperty IPropertyTable.this[string name]
        {
            get
            {
                return this.Find(name);
            }
        }

        IProperty IPropertyTable<IProperty>.this[string name]
        {
            get
            {
                return this.Find(name);
            }
        }

        public bool Contains(string name)
        {
            return this.Find(name) != null;
        }

        public bool TryGetValue(string name, out object value)
        {
            var entry = this.Find(name);
            value = entry == null ? null : entry.Value;
            return entry != null;
        }

        /// <summary>
        /// Yields entries in insertion order, reading the live array.
        /// </summary>
        public IEnumerator<IProperty> GetEnumerator()
        {
            for (var i = 0; i < this.count; i++)
            {
                yield return this.entries[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        protected abstract TEntry CreateEntry();

        private static int GetHash(string name)
        {
            // Clearing the sign bit keeps the hash non-negative, so the modulo always gives a
            // valid bucket index.
            return name.GetHashCode() & 0x7FFFFFFF;
        }

        private TEntry Find(string name)
        {
            if (this.buckets == null)
            {
                return null;
            }

            var hashCode = GetHash(name);
            // A chain ends at -1. That is either an empty bucket's 0 minus one, or the next value
            // of the first entry linked into that bucket.
            for (var i = this.buckets[hashCode % this.buckets.Length] - 1; i >= 0; i = this.entries[i].next)
            {
                // The cached hash is compared first, so the string comparison runs only on a
                // likely match.
                if (this.entries[i].hashCode == hashCode && this.entries[i].Name == name)
                {
                    return this.entries[i];
                }
            }

            return null;
        }

        private TEntry Insert(string name)
        {
            // The table grows only when it is full. Capacities run 3, 9, 21, 45, from count*2+3 at
            // counts 0, 3, 9 and 21.
            if (this.buckets == null || this.count == this.entries.Length)
            {
                this.Resize(this.count * 2 + 3);
            }

            var entry = this.CreateEntry();
            entry.Parent = this.parent;
            entry.Name = name;
            entry.hashCode = GetHash(name);
            // The entry is linked at index count before count is incremented, so its bucket points
            // at the slot it is about to occupy.
            this.Link(entry, this.count);
            this.entries[this.count++] = entry;
            return entry;
        }

        /// <summary>
        /// A bucket index depends on the array length, so every bucket is rebuilt. Entries are
        /// relinked in index order, which keeps each chain newest-first.
        /// </summary>
        private void Resize(int size)
        {
            var old = this.entries;
            this.buckets = new int[size];
            this.entries = new TEntry[size];
            for (var i = 0; i < this.count; i++)
            {
                this.entries[i] = old[i];
                this.Link(old[i], i);
            }
        }

        private void Link(TEntry entry, int index)
        {
            var bucket = entry.hashCode % this.buckets.Length;
            // The new entry becomes the head of its bucket and points at the previous head, or at
            // -1 if the bucket was empty.
            entry.next = this.buckets[bucket] - 1;
            this.buckets[bucket] = index + 1;
        }
    }
}
