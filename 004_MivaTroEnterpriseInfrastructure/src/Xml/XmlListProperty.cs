namespace MivaTro.Enterprise.Infrastructure.Xml
{
    using System;
    using System.Collections;

    /// <summary>
    /// The items of a list, each written as an "Item" element (or the name the list's
    /// IXmlPropertyNameConverter gives). Reading adds each item to the list, or for a fixed-size
    /// list sets the next slot.
    /// </summary>
    public class XmlListProperty<ParentType, ElementType> : XmlProperty<ParentType, ElementType>
    {
        public XmlListProperty()
            : base("Item", true, false)
        {
            // Items are constructed on read, so their constructor properties are written.
            writeParameters = XmlWriteParameters.WriteConstructorProperties;
        }

        public override bool ReadProperty(XmlTypeNode parentNode, XmlTypeNode propertyNode)
        {
            try
            {
                XmlType itemXmlType = GetPropertyXmlType(parentNode, propertyNode);
                parentNode.Item = (ElementType)itemXmlType.ReadObject(propertyNode);
                parentNode.Index++;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override void WriteProperty(XmlTypeWriter writer, object parent)
        {
            foreach (object item in (IEnumerable)parent)
            {
                WriteValue(writer, item, parent);
            }
        }
    }
}
