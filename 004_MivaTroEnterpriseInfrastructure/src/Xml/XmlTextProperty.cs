namespace MivaTro.Enterprise.Infrastructure.Xml
{
    using System.Reflection;
    using System.Xml;

    /// <summary>
    /// A property written as the text of its parent's element. XmlType reads it back from a
    /// child node made from the element's text.
    /// </summary>
    public class XmlTextProperty<ParentType, PropertyType> : XmlProperty<ParentType, PropertyType>
    {
        public XmlTextProperty(PropertyInfo property, string name, bool alwaysWrite, bool isConstructorProperty)
            : base(property, name, alwaysWrite, isConstructorProperty)
        {
        }

        public override XmlNodeType NodeType
        {
            get { return XmlNodeType.Text; }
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

            xmlType.WriteText(writer, value);
        }
    }
}
