/*
 * Maps property names to xml names and adjusts an xml child's name.
 */
using System.Xml;

namespace MivaTro.Enterprise.Infrastructure.Xml
{
	public interface IXmlPropertyNameConverter
	{
		string GetXmlPropertyName(string name, object value);

		void SetXmlPropertyName(XmlTypeNode child);
	}
}
