using System;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlTimeSpanType : XmlType
	{
		public XmlTimeSpanType()
			: base(typeof(TimeSpan))
		{
			isBasicType = true;
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// Expects the TimeSpan text form, for example "01:02:03.5000000".
			return TimeSpan.Parse(node.Text);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var text = ConvertTypeToText(value);
			writer.WriteString(text);
		}
	}
}
