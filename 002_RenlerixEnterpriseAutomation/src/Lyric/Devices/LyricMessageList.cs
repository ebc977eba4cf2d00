/*
 * Renames list item elements between "Item" in the object and "Message" in XML, in both
 * directions, so the persisted path list is written and read with "Message" elements.
 */
using MivaTro.Enterprise.Infrastructure.Objects;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.Enterprise.Automation.Lyric.Devices
{
    public class LyricMessageList : ListObject<string>, IXmlPropertyNameConverter
    {
        string IXmlPropertyNameConverter.GetXmlPropertyName(string name, object value)
        {
            if (name == "Item")
            {
                return "Message";
            }

            return name;
        }

        void IXmlPropertyNameConverter.SetXmlPropertyName(XmlTypeNode child)
        {
            if (child.Name == "Message")
            {
                child.Name = "Item";
            }
        }
    }
}
