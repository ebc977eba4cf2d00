using System;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlLongType : XmlType
	{
		public XmlLongType()
			: base(typeof(long))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// Parses with the current culture, the same culture ToString uses when writing.
			return Int64.Parse(node.Text);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			writer.WriteString(value.ToString());
		}
	}
}
