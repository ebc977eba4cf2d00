using System.Text;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlEncodingType : XmlType
	{
		public XmlEncodingType()
			: base(typeof(Encoding))
		{
			
		}
		public override bool IgnoreType
		{
			get { return true; }
		}

		public override object ReadObject(XmlTypeNode node)
		{
			try
			{
				// An unknown or empty name falls back to Encoding.Default instead of failing the
				// load.
				return Encoding.GetEncoding(node.Text);
			}
			catch
			{
				return Encoding.Default;
			}
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var encodingReference = value as Encoding;
			// WebName, for example "utf-8", is a name that GetEncoding accepts on read.
			writer.WriteString(encodingReference.WebName);
		}
	}
}
