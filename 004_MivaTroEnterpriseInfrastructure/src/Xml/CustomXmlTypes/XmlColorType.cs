using System.Drawing;
using System.Globalization;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlColorType : XmlType
	{
		public XmlColorType()
			: base(typeof(Color))
		{
			isBasicType = true;
		}

		public override string ConvertTypeToText(object value)
		{
			var color = (Color)value;
			var outputValue = 0;
			var sb = "";
			// Opaque colours are written as six hex digits RRGGBB; R=255, G=128, B=0 gives
			// "FF8000". Any other alpha is written as eight digits AARRGGBB from ToArgb;
			// half-transparent red gives "80FF0000".
			if (color.A == 255)
			{
				outputValue = (color.R << 16) + (color.G << 8) + color.B;
				sb = string.Format("{0:X6}", outputValue);
			}
			else
			{
				outputValue = color.ToArgb();
				sb = string.Format("{0:X8}", outputValue);
			}
			return sb;
		}

		public override object ReadObject(XmlTypeNode node)
		{
			var colortext = node.Text;
			// Six-digit text gets "FF" put in front, so it reads back as opaque. Eight-digit text
			// parses to a negative int as two's complement, which FromArgb accepts.
			if (node.Text.Length == 6)
			{
				colortext = "FF"+ colortext;
			}
			return Color.FromArgb(int.Parse(colortext, NumberStyles.HexNumber));
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var text = ConvertTypeToText(value);
			writer.WriteString(text);
		}
	}
}
