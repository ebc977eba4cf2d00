using System;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlVersionType : XmlType
	{
		public XmlVersionType()
			: base(typeof(Version))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			return new Version(node.Text);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var text = ConvertTypeToText(value);
			writer.WriteString(text);
		}
	}
}
