/*
 * Ties a screen coordinate group to its parent property list and a base property type. Both are
 * kept in protected fields that the constructor sets once.
 */
using MivaTro.Enterprise.Infrastructure;
using MivaTro.Enterprise.Infrastructure.Xml;
using System.Xml.Serialization;

namespace Renlerix.ChannelBox.Scene.Properties
{
    public class ScreenCoordinatesProperty
    {
        protected IPropertyList parent;
        protected PropertyType vectorType;

        /// <summary>
        ///  Constructor
        ///  </summary>
        ///  <param name="parent">property parent object</param>
        ///  <param name="vectorType">property base type</param>
        public ScreenCoordinatesProperty(IPropertyList parent, PropertyType vectorType)
        {
            // The parent is kept by reference, so values stay in the parent's property store.
            this.parent = parent;
            this.vectorType = vectorType;

        }
    }
}
