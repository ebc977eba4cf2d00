/*
 * LocationProperty is an X/Y view over a property list that stores nothing itself. X and Y read
 * and write PropertyType.X and PropertyType.Y on the parent list, so several views over one list
 * always see the same numbers. The two-argument constructor writes the same value to both
 * coordinates, which makes both exist in the list. When written as XML it emits only the
 * coordinates present in the list, as attributes named after the property type, and ignores the
 * properties passed in.
 */
namespace Renlerix.ChannelBox.Scene.Properties
{
    using MivaTro.Enterprise.Infrastructure.Xml;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Xml.Serialization;

    public class LocationProperty : IXmlPropertyWriter
    {
        #region Constructors

        public LocationProperty(IPropertyList parent)
        {
            this.parent = parent;
        }

        public LocationProperty(IPropertyList parent, int defaultValue) : this(parent)
        {
            this.X = defaultValue;
            this.Y = defaultValue;
        }

        #endregion Constructors

        #region Public Properties

        [XmlAttribute]
        public int X
        {
            get { return this.parent.GetValue<int>(PropertyType.X); }
            set { this.parent.SetValue(PropertyType.X, value); }
        }

        [XmlAttribute]
        public int Y
        {
            get { return this.parent.GetValue<int>(PropertyType.Y); }
            set { this.parent.SetValue(PropertyType.Y, value); }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// True when either coordinate exists, so a list holding only X counts as having a
        /// location.
        /// </summary>
        public bool PropertyExists()
        {
            return this.parent.Exists(PropertyType.X) || this.parent.Exists(PropertyType.Y);
        }

        /// <summary>
        /// A missing coordinate yields whatever the list's GetValue returns for it.
        /// </summary>
        public Point ToPoint()
        {
            int x = this.parent.GetValue<int>(PropertyType.X);
            int y = this.parent.GetValue<int>(PropertyType.Y);

            return new Point(x, y);
        }

        #endregion Public Methods

        #region Protected Fields

        protected IPropertyList parent;

        #endregion Protected Fields

        #region IXmlPropertyWriter Members

        void IXmlPropertyWriter.WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> properties)
        {
            // The loop walks enum values from X to Y inclusive. This relies on their declared
            // order, and any PropertyType declared between them would also be written.
            for (PropertyType property = PropertyType.X; property <= PropertyType.Y; property++) {
                if (this.parent.Exists(property)) {
                    object value = this.parent[property];
                    writer.WriteAttribute(property.ToString(), value.ToString());
                }
            }
        }

        #endregion IXmlPropertyWriter Members
    }
}
