using System;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlByteArrayType : XmlType
	{
		public XmlByteArrayType()
			: base(typeof(byte[]))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// Base64 text as produced by WriteBase64. A null array on write throws on
			// buffer.Length.
			return Convert.FromBase64String(node.Text);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var byteArray = value as byte[];
			writer.WriteBase64(byteArray);
		}
	}
}
