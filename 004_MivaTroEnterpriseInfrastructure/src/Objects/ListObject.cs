/*
 * Wraps either a List<T> or a fixed T array behind both the generic and the non-generic list
 * interfaces. It raises ItemAdded and ItemRemoved for insertions and removals that pass through
 * Insert, Add, RemoveAt and Remove. The list and iList fields refer to the same backing object, so
 * generic and non-generic calls see the same items. It also maps element names for XML
 * serialization. On write, GetXmlPropertyName turns an element's type into a tag name through
 * TypeNameTable, or renames "Item" to ItemName. On read, SetXmlPropertyName and ConvertToType undo
 * that mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Xml.Serialization;
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace MivaTro.Enterprise.Infrastructure.Objects
{
    public class ListObject<T> : IList<T>, IList, ICollection, IXmlPropertyNameConverter, IXmlTypeNameConverter
    {
        /// <summary>
        /// Backing store set by Initialize; every member reads or writes through it.
        /// </summary>
        protected IList<T> list;
        /// <summary>
        /// The same object as list, seen as a non-generic IList; List&lt;T&gt; and T[] both
        /// implement IList, so each constructor here sets it.
        /// </summary>
        protected IList iList;

        public ListObject()
        {
            Initialize(new List<T>());
        }

        /// <summary>
        /// The array holds capacity slots of default(T) rather than being empty, so Count equals
        /// capacity at once. Being fixed size, the array throws NotSupportedException on Insert,
        /// Add and Remove.
        /// </summary>
        public ListObject(int capacity)
        {
            Initialize(new T[capacity]);
        }

        public ListObject(int capacity, [Localizable(false)] string itemName)
        {
            Initialize(new T[capacity]);
            ItemName = itemName;
        }

        /// <summary>
        /// The given list is used directly, not copied, so changes made through either reference
        /// appear in both.
        /// </summary>
        public ListObject(List<T> list)
        {
            Initialize(list);
        }

        /// <summary>
        /// Shared by all constructors. It resets ItemName to "Item", so the two-argument
        /// constructor must assign its own name after this call.
        /// </summary>
        private void Initialize(IList<T> list)
        {
            this.list = list;

            if (list is IList)
            {
                this.iList = list as IList;
            }

            this.ItemName = "Item";
        }

        public event Action<T> ItemAdded;
        public event Action<T> ItemRemoved;

        #region IXmlTypeNameConverter Members

        /// <summary>
        /// Gets or sets the type name table for this parameter
        /// </summary>
        [XmlIgnore]
        public virtual Dictionary<string, Type> TypeNameTable {get;set;}

        /// <summary>
        /// Gets or sets the item name to be used for the XML serialization
        /// This cannot be an XML identifier.
        /// </summary>
        [XmlIgnore]
        [Localizable(false)]
        public virtual string ItemName { get; set; }

        #endregion

        /// <summary>
        /// Same value as Count.
        /// </summary>
        public int Length { get { return this.list.Count; } }

        /// <summary>
        /// Only a List&lt;T&gt; backing grows; with an array backing the call does nothing. Items
        /// added here raise no ItemAdded.
        /// </summary>
        public virtual void AddRange(IEnumerable<T> parameters)
        {
            if (this.list is List<T>)
            {
                (this.list as List<T>).AddRange(parameters);
            }
        }

        /// <summary>
        /// Sorts with the default comparer of T, and only when the backing is a List&lt;T&gt;;
        /// otherwise nothing happens.
        /// </summary>
        public void Sort()
        {
            if (this.list is List<T>)
            {
                (this.list as List<T>).Sort();
            }
        }

        protected virtual void OnItemAdded(T item)
        {
            if (ItemAdded != null)
            {
                ItemAdded(item);
            }
        }

        protected virtual void OnItemRemoved(T item)
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(item);
            }
        }

        #region IList<T> Members

        public virtual int IndexOf(T item)
        {
            return this.list.IndexOf(item);
        }

        /// <summary>
        /// The event fires only after the insert succeeds, so an insert that throws raises nothing.
        /// </summary>
        public virtual void Insert(int index, T item)
        {
            this.list.Insert(index, item);
            this.OnItemAdded(item);
        }

        /// <summary>
        /// The item is read before removal so handlers receive the removed value; an out-of-range
        /// index throws before any change.
        /// </summary>
        public virtual void RemoveAt(int index)
        {
            T temp = this.list[index];
            this.list.RemoveAt(index);
            this.OnItemRemoved(temp);
        }

        public virtual T this[int index]
        {
            get
            {
                return this.list[index];
            }
            // Replacing an item raises neither ItemAdded nor ItemRemoved.
            set
            {
                this.list[index] = value;
            }
        }

        #endregion

        #region ICollection<T> Members

        /// <summary>
        /// Routes through Insert at the end so ItemAdded is raised in one place; an override of
        /// Insert therefore also changes Add.
        /// </summary>
        public virtual void Add(T item)
        {
            this.Insert(this.Count, item);
        }

        /// <summary>
        /// Clears without raising ItemRemoved for the discarded items.
        /// </summary>
        public void Clear()
        {
            this.list.Clear();
        }

        public bool Contains(T item)
        {
            return this.list.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            this.list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public bool IsReadOnly
        {
            get { return this.iList.IsReadOnly; }
        }

        /// <summary>
        /// ItemRemoved is raised only when an item was actually found and removed.
        /// </summary>
        public virtual bool Remove(T item)
        {
            bool ret = this.list.Remove(item);
            if (ret)
            {
                this.OnItemRemoved(item);
            }
            return ret;
        }

        #endregion

        #region IEnumerable<T> Members

        /// <summary>
        /// Enumerates the backing store directly, so changing a List&lt;T&gt; backing during
        /// enumeration makes the enumerator throw.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        #endregion

        #region IXmlPropertyNameConverter Members

        /// <summary>
        /// Example: with TypeNameTable mapping "Line" to the element's runtime type, the element is
        /// written under "Line". With no table match, the default name "Item" becomes ItemName and
        /// any other name passes through unchanged. When several keys map to one type, the first in
        /// the table's enumeration order wins.
        /// </summary>
        string IXmlPropertyNameConverter.GetXmlPropertyName(string name, object value)
        {
            if (TypeNameTable != null)
            {
                var type = value.GetType();

                if (TypeNameTable.ContainsValue(type))
                {
                    return TypeNameTable.First(e => e.Value == type).Key;
                }
            }

            if (name == "Item")
            {
                return ItemName;
            }

            return name;
        }

        /// <summary>
        /// Reverses GetXmlPropertyName on read. A tag found in TypeNameTable is moved into TypeName
        /// and the node is renamed to "Item", and ConvertToType later resolves that TypeName. A tag
        /// equal to ItemName is simply renamed back to "Item".
        /// </summary>
        void IXmlPropertyNameConverter.SetXmlPropertyName(XmlTypeNode node)
        {
            if (TypeNameTable != null && TypeNameTable.ContainsKey(node.Name))
            {
                node.TypeName = node.Name;
                node.Name = "Item";
            }
            else if (node.Name == ItemName)
            {
                node.Name = "Item";
            }
        }

        #endregion

        #region IList Members

        /// <summary>
        /// Values of type T go through Add so ItemAdded fires, and the returned index is the last
        /// position; other values go to the backing IList as they are.
        /// </summary>
        int IList.Add(object value)
        {
            if (value is T)
            {
                this.Add((T)value);
                return this.Count - 1;
            }
            else
            {
                return this.iList.Add(value);
            }
        }

        bool IList.Contains(object value)
        {
            return this.iList.Contains(value);
        }

        int IList.IndexOf(object value)
        {
            return this.iList.IndexOf(value);
        }

        /// <summary>
        /// Same split as the non-generic Add: values of type T reach Insert and raise ItemAdded.
        /// </summary>
        void IList.Insert(int index, object value)
        {
            if (value is T)
            {
                this.Insert(index, (T)value);
            }
            else
            {
                this.iList.Insert(index, value);
            }
        }

        bool IList.IsFixedSize
        {
            get { return this.iList.IsFixedSize; }
        }

        void IList.Remove(object value)
        {
            this.iList.Remove(value);
            if (value is T)
            {
                this.OnItemRemoved((T)value);
            }
        }

        object IList.this[int index]
        {
            get
            {
                return this.iList[index];

            }
            // Values of type T go through the typed indexer so overrides of it apply; other values
            // are stored through the backing IList.
            set
            {
                if (value is T)
                {
                    this[index] = (T)value;
                }
                else
                {
                    this.iList[index] = value;
                }
            }
        }

        #endregion

        #region ICollection Members

        void ICollection.CopyTo(Array array, int index)
        {
            this.iList.CopyTo(array, index);
        }

        bool ICollection.IsSynchronized
        {
            get { return this.iList.IsSynchronized; }
        }

        object ICollection.SyncRoot
        {
            get { return this.iList.SyncRoot; }
        }

        #endregion

        #region IXmlTypeNameConverter Members

        string IXmlTypeNameConverter.ConvertToTypeName(Type type)
        {
            return "";
        }

        /// <summary>
        /// Resolves the TypeName stored by SetXmlPropertyName back to a Type. It returns null when
        /// the table has no entry, including when TypeNameTable is unset.
        /// </summary>
        Type IXmlTypeNameConverter.ConvertToType(XmlTypeNode node)
        {
            // convert the type name to a XML tag name using the table
            if (TypeNameTable != null && node.TypeName != null && TypeNameTable.ContainsKey(node.TypeName))
            {
                return TypeNameTable[node.TypeName];
            }
            else
            {
                return null;
            }
        }

        #endregion

    }
}
