using System;
using System.Globalization;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlDoubleType : XmlType
	{
		public XmlDoubleType()
			: base(typeof(Double))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// Invariant culture is used both ways, so the decimal separator stays a dot.
			return double.Parse(node.Text, CultureInfo.InvariantCulture);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			writer.WriteString(((double)value).ToString(CultureInfo.InvariantCulture));
		}
	}
}
