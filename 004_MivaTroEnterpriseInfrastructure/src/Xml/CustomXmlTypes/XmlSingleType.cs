using System.Globalization;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlSingleType : XmlType
	{
		public XmlSingleType()
			: base(typeof(float))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// Invariant culture is used both ways, so the decimal separator stays a dot.
			return float.Parse(node.Text, CultureInfo.InvariantCulture);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			writer.WriteString(((float)value).ToString(CultureInfo.InvariantCulture));
		}
	}
}
