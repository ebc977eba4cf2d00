/*
 * Round-trips a Font through an XML string. ToXml writes the font with the Xml namespace's
 * WriteObject into a UTF-8 buffer that has no byte order mark and no declaration. ToFont reads the
 * same text back with ReadObject.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
	public static class FontExtensions
	{
		public static string ToXml(this Font font)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				XmlWriterSettings settings = new XmlWriterSettings()
				{
					Encoding = new UTF8Encoding(false),
					OmitXmlDeclaration = true
				};

				using (XmlWriter writer = XmlWriter.Create(stream, settings))
				{
					writer.WriteObject(font);
				}

				// The writer's using block has ended here, so all of its output has been flushed
				// into the buffer.
				stream.Position = 0;

				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}
		
		public static Font ToFont(this string xml)
		{
			using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
			{
				return stream.ReadObject<Font>();
			}
		}
	}
}
