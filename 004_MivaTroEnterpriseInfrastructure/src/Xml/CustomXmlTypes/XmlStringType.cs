using System;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlStringType : XmlType
	{
		public XmlStringType()
			: base(typeof(String))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			return node.Text;
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			// CDATA is used only when the caller asks for it; otherwise the text is escaped.
			if (parameters == XmlWriteParameters.WriteAsCharacterData)
			{
				writer.WriteCharacterData((string) value);
				return;
			}
			writer.WriteString((string) value);
		}
	}
}
