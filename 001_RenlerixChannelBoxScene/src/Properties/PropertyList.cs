/*
 * Store of values keyed by PropertyType, built on a Dictionary. The indexer getter and GetValue
 * throw KeyNotFoundException for an absent key, so callers check Exists first. Setting a value
 * adds it or replaces any existing one.
 */
using System.Collections.Generic;

namespace Renlerix.ChannelBox.Scene.Properties
{
    public class PropertyList : IPropertyList
    {
        public Dictionary<PropertyType, object> properties;

        public PropertyList()
        {
            properties = new Dictionary<PropertyType, object>();
        }

        #region IPropertyList Members

        public object this[PropertyType type]
        {
            get { return properties[type]; }
            set { properties[type] = value; }
        }

        public int Count
        {
            get { return properties.Count; }
        }

        public IEnumerable<KeyValuePair<PropertyType, object>> Properties
        {
            get { return properties; }
        }

        public bool Exists(PropertyType type)
        {
            return properties.ContainsKey(type);
        }

        public virtual T GetValue<T>(PropertyType type)
        {
            // The stored object is cast or unboxed to T; a boxed long read as int, for example,
            // throws InvalidCastException.
            return (T)properties[type];
        }

        public void SetValue(PropertyType type, object value)
        {
            properties[type] = value;
        }

        #endregion IPropertyList Members
    }
}
