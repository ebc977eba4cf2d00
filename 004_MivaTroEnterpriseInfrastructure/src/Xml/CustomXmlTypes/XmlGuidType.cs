using System;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	class XmlGuidType : XmlType
	{
		public XmlGuidType()
			: base(typeof(Guid))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// Accepts the 36-character hyphenated form that Guid.ToString writes.
			return new Guid(node.Text);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var guidReference = (Guid)value;
			writer.WriteString(guidReference.ToString());
		}
	}
}
