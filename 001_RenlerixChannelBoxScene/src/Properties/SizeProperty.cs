/*
 * Width and height view over a parent property list. It holds no values of its own and reads and
 * writes PropertyType.Width and PropertyType.Height in the parent. When written as XML, it emits
 * an attribute for each of those keys that exists in the parent, using the enum member's name and
 * the value's text.
 */
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Xml;
using System.Drawing;
using System.Collections.Generic;

namespace Renlerix.ChannelBox.Scene.Properties
{
    public class SizeProperty : IXmlPropertyWriter
    {
        protected IPropertyList parent;

        public SizeProperty(IPropertyList parent)
        {
            this.parent = parent;
        }

        public SizeProperty(IPropertyList parent, int defaultValue)
            : this(parent)
        {
            // The one-value constructor writes both keys, so 10 gives a 10x10 size.
            Width = defaultValue;
            Height = defaultValue;
        }

        #region Properties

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

        #endregion Properties

        public bool PropertyExists()
        {
            // True when either key is present, even if the other is missing.
            return parent.Exists(PropertyType.Width) || parent.Exists(PropertyType.Height);
        }

        public Size ToSize()
        {
            // Both keys must exist; with a PropertyList parent, a missing one throws.
            int width = parent.GetValue<int>(PropertyType.Width);
            int height = parent.GetValue<int>(PropertyType.Height);

            return new Size(width, height);
        }

        #region IXmlPropertyWriter Members

        void IXmlPropertyWriter.WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> properties)
        {
            // Walks every PropertyType from Width to Height in enum order, so any members that lie
            // between them are written too.
            for (PropertyType type = PropertyType.Width; type <= PropertyType.Height; type++)
            {
                if (parent.Exists(type))
                {
                    object value = parent[type];
                    // The attribute name is the enum member's name, for example Width="640".
                    writer.WriteAttribute(type.ToString(), value.ToString());
                }
            }
        }

        #endregion
    }
}
