namespace MivaTro.Enterprise.Infrastructure.Xml
{
    using System.Reflection;
    using System.Xml;

    /// <summary>
    /// A property written as an attribute of its parent's element. It is read like an element,
    /// since the reader turns each attribute into a child node.
    /// </summary>
    public class XmlAttributeProperty<ParentType, PropertyType> : XmlProperty<ParentType, PropertyType>
    {
        public XmlAttributeProperty(PropertyInfo property, string name, bool alwaysWrite, bool isConstructorProperty)
            : base(property, name, alwaysWrite, isConstructorProperty)
        {
        }

        public XmlAttributeProperty(PropertyInfo property, bool alwaysWrite, bool isConstructorProperty)
            : this(property, property.Name, alwaysWrite, isConstructorProperty)
        {
        }

        public override XmlNodeType NodeType
        {
            get { return XmlNodeType.Attribute; }
        }

        protected override void WriteValue(XmlTypeWriter writer, object value, object parent)
        {
            if (!isValueType && value == null)
            {
                return;
            }

            if (ignoreDefault && value.Equals(defaultValue))
            {
                return;
            }

            xmlType.WriteAttribute(writer, GetPropertyName(value, parent), value);
        }
    }
}
