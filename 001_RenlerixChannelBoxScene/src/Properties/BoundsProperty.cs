/*
 * Presents X, Y, Width and Height as a group view over a parent property list. It stores no values
 * itself and reads and writes each one through the parent. ValueExists and the XML writer walk the
 * same four property types, so the bounds count as present and get written as soon as any one of
 * them exists. Only existing values are written, each as an attribute named after its property
 * type.
 */
using System.Collections.Generic;
using MivaTro.Enterprise.Infrastructure;
using MivaTro.Enterprise.Infrastructure.Xml;
using System.Xml.Serialization;

namespace Renlerix.ChannelBox.Scene.Properties
{
    public class BoundsProperty : IXmlPropertyWriter
    {
        protected IPropertyList parent;
        /// <summary>
        /// This fixed order, X, Y, Width then Height, sets the order of attributes on write.
        /// </summary>
        protected static IEnumerable<PropertyType> boundsProperties = 
            new PropertyType[] { PropertyType.X, PropertyType.Y, PropertyType.Width, PropertyType.Height };

        public BoundsProperty(IPropertyList parent)
        {
            this.parent = parent;
        }

        public BoundsProperty(IPropertyList parent, int defaultValue) : this(parent)
        {
            // One value is used for all four sides, for example 0 gives a zero rectangle at the
            // origin.
            X = defaultValue;
            Y = defaultValue;
            Width = defaultValue;
            Height = defaultValue;
        }

        [XmlAttribute]
        public int X
        {
            get { return parent.GetValue<int>(PropertyType.X); }
            set { parent.SetValue(PropertyType.X, value); }
        }

        [XmlAttribute]
        public int Y
        {
            get { return parent.GetValue<int>(PropertyType.Y); }
            set { parent.SetValue(PropertyType.Y, value); }
        }

        [XmlAttribute]
        public int Width
        {
            get { return parent.GetValue<int>(PropertyType.Width); }
            set { parent.SetValue(PropertyType.Width, value); }
        }

        [XmlAttribute]
        public int Height
        {
            get { return parent.GetValue<int>(PropertyType.Height); }
            set { parent.SetValue(PropertyType.Height, value); }
        }

        public bool ValueExists()
        {
            // Returns at the first existing property, so all four are checked only when none is
            // set.
            foreach (PropertyType propertyType in boundsProperties)
                if (parent.Exists(propertyType))
                    return true;

            return false;
        }

        void IXmlPropertyWriter.WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> properties)
        {
            foreach (PropertyType propertyType in boundsProperties)
            {
                if (parent.Exists(propertyType))
                {
                    var value = parent[propertyType];
                    // Each value is written with its own ToString and no fixed number format.
                    writer.WriteAttribute(propertyType.ToString(), value.ToString());
                }
            }
        }
    }
}
