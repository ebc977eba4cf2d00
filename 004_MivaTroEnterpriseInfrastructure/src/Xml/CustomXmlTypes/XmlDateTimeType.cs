using System;
using System.Globalization;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlDateTimeType : XmlType
	{
		public XmlDateTimeType()
			: base(typeof(DateTime))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// Invariant culture is used both ways, so files read the same under any locale. The
			// written form has no fractional seconds and no DateTimeKind.
			return DateTime.Parse(node.Text, CultureInfo.InvariantCulture);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var dateTime = (DateTime)value;
			writer.WriteString(dateTime.ToString(CultureInfo.InvariantCulture));
		}
	}
}
