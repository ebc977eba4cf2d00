using System;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlImageType : XmlType
	{
		public XmlImageType()
			: base(typeof(Image))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			// Empty text stands for no image. It matches the writer, which writes nothing for a
			// null image.
			if(node.Text == "")
				return null;
			return Convert.FromBase64String(node.Text).ToImage();
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var imageReference = value as Image;
			if (imageReference == null)
			{
				// A null image writes an empty element, which reads back as null.
				return;
			}
			var buffer = imageReference.ToByteArray();
			writer.WriteBase64(buffer);
		}
	}
}
