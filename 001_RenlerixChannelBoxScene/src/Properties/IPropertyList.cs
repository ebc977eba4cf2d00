using System.Collections.Generic;

namespace Renlerix.ChannelBox.Scene.Properties
{
    /// <summary>
    /// Describes an object that contains a list of properties.
    /// </summary>
    public interface IPropertyList
    {
        /// <summary>
        /// Indexer access to the same values that GetValue and SetValue handle.
        /// </summary>
        object this[PropertyType type] { get; set; }
        
        /// <summary>
        /// Gets the number of properties in the list.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Enumerates the properties as pairs of type and value.
        /// </summary>
        IEnumerable<KeyValuePair<PropertyType, object>> Properties { get; }

        /// <summary>
        /// Returns the value of the property with the specified PropertyType.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="type">The PropertyType of the value.</param>
        T GetValue<T>(PropertyType type);

        /// <summary>
        /// Sets the value of the property with the specified PropertyType.
        /// </summary>
        /// <param name="type">The PropertyType of the value.</param>
        /// <param name="value">The value being assigned.</param>
        void SetValue(PropertyType type, object value);
        
        /// <summary>
        /// Indicates if the property with the specified PropertyType exists.
        /// </summary>
        bool Exists(PropertyType type);
    }
}
