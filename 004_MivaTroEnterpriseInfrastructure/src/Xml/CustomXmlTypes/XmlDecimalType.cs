using System.Globalization;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlDecimalType : XmlType
	{
		public XmlDecimalType()
			: base(typeof(decimal))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// Invariant culture is used both ways, so "1.5" never becomes "1,5" on another locale.
			return decimal.Parse(node.Text, CultureInfo.InvariantCulture);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			writer.WriteString(((decimal)value).ToString(CultureInfo.InvariantCulture));
		}
	}
}
