namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlIntType : XmlType
	{
		public XmlIntType()
			: base(typeof(int))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// Parses with the current culture, the same culture ToString uses when writing.
			return int.Parse(node.Text);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			writer.WriteString(value.ToString());
		}
	}
}
