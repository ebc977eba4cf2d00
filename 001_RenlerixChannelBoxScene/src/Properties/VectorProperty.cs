/*
 * Exposes a three-axis vector as X, Y and Z views over a parent property list. Each axis is stored
 * under its own property type, found by adding the axis's enum value to the vector's base type.
 * The enum must therefore leave room for those offsets after each vector type. The writer emits
 * only axes that exist, as X, Y or Z attributes with three decimals in invariant culture.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Properties
{
    public class VectorProperty : IXmlPropertyWriter
    {
        protected IPropertyList parent;
        protected PropertyType vectorType;

        public VectorProperty(IPropertyList parent, PropertyType vectorType)
        {
            this.parent = parent;
            this.vectorType = vectorType;
        }

        public VectorProperty(IPropertyList parent, PropertyType vectorType, double defaultValue)
            : this(parent, vectorType)
        {
            X = defaultValue;
            Y = defaultValue;
            Z = defaultValue;
        }

        [XmlAttribute]
        public double X
        {
            get { return GetAxisValue(PropertyType.X); }
            set { SetAxisValue(PropertyType.X, value); }
        }

        [XmlAttribute]
        public double Y
        {
            get { return GetAxisValue(PropertyType.Y); }
            set { SetAxisValue(PropertyType.Y, value); }
        }

        [XmlAttribute]
        public double Z
        {
            get { return GetAxisValue(PropertyType.Z); }
            set { SetAxisValue(PropertyType.Z, value); }
        }

        protected bool AxisExists(PropertyType axisType)
        {
            // Hypothetical example: if vectorType were 10 and X were 1, X would live under 11. The
            // same sum is used in GetAxisValue, SetAxisValue and WriteProperties, so these must
            // stay in step.
            PropertyType propertyType = vectorType + (int)axisType;
            return parent.Exists(propertyType);
        }

        /// <summary>
        /// retrieve the value of a given axis
        /// </summary>
        /// <param name="axisType">axis type, can be PropertyType.{X,Y,Z}</param>
        public double GetAxisValue(PropertyType axisType)
        {
            PropertyType propertyType = vectorType + (int)axisType;
            // The value comes from the parent's store under the offset type; this class holds no
            // copy.
            return parent.GetValue<double>(propertyType);
        }

        /// <summary>
        /// set the value of a given axis
        /// </summary>
        /// <param name="axisType">axis type, can be PropertyType.{X,Y,Z}</param>
        public void SetAxisValue(PropertyType axisType, double value)
        {
            PropertyType propertyType = vectorType + (int)axisType;
            parent.SetValue(propertyType, value);
        }

        ///<summary>
        ///AnyAxisExists 
        ///returns true if any of the axes exists: X, Y, Z
        ///</summary>
        public bool AnyAxisExists()
        {
            // Stops at the first axis that exists, checking X, then Y, then Z.
            return AxisExists(PropertyType.X) || AxisExists(PropertyType.Y) || AxisExists(PropertyType.Z);
        }

        void IXmlPropertyWriter.WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> properties)
        {
            // The loop assumes X, Y and Z are consecutive in the enum, with X lowest and Z
            // highest. Any enum value between them would be written too.
            for (PropertyType axisType = PropertyType.X; axisType <= PropertyType.Z; ++axisType)
            {
                PropertyType propertyType = vectorType + (int)axisType;
                if (parent.Exists(propertyType))
                {
                    // Unboxing needs a stored double, which SetAxisValue always writes; a value
                    // stored as another type would throw InvalidCastException.
                    double value = (double)parent[propertyType];
                    // Example: 1.5 is written as "1.500" and 2.34567 as "2.346", always with a dot
                    // whatever the machine's culture.
                    writer.WriteAttribute(axisType.ToString(), value.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
