using System;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlBoolType : XmlType
	{
		public XmlBoolType()
			: base(typeof(Boolean))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// ToString writes "True" or "False", and Parse reads either case.
			return Boolean.Parse(node.Text);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			writer.WriteString(value.ToString());
		}
	}
}
