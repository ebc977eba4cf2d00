namespace Renlerix.ChannelBox.Scene.Properties
{
    /// <summary>
    /// Describes an object that contains a list of properties that can be removed.
    /// </summary>
    public interface IPropertyTable : IPropertyList
    {
        /// <summary>
        /// Removes a property with the specified PropertyType.
        /// </summary>
        /// <param name="type">The PropertyType of the value being removed.</param>
        void Remove(PropertyType type);
    }
}
