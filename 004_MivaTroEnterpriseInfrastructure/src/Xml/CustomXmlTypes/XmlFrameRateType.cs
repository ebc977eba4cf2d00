using System.Globalization;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.TimeCode;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlFrameRateType : XmlType
	{
		public XmlFrameRateType()
			: base(typeof(FrameRate))
		{
			isBasicType = true;
		}

		public override string ConvertTypeToText(object value)
		{
			// The plain text form keeps a progressive rate as plain Rate; an interlaced one is
			// written as WriteObject writes it, FieldRate with an i suffix.
			var frameRate = (FrameRate) value;
			return frameRate.FieldRate.ToString(CultureInfo.InvariantCulture) + (frameRate.Interlaced ? "i" : string.Empty);
		}

		public override object ReadObject(XmlTypeNode node)
		{
			var text = node.Text;
			var interlaced = false;
			// A trailing 'i' marks interlaced; a trailing 'p' or no suffix means progressive.
			// "50i" gives 50 interlaced, and "25" or "25p" gives 25 progressive. Empty text throws
			// in double.Parse.
			if (text.Length > 0)
			{
				var lastChar = text.Last();
				if (lastChar == 'i')
				{
					interlaced = true;
				}
				if ((lastChar == 'i') || (lastChar == 'p'))
				{
					text = text.Substring(0, text.Length - 1);
				}
			}
			var frameRate = double.Parse(text, CultureInfo.InvariantCulture).ToFrameRate(interlaced);
			// Stored on the node so a TimeCode read later can use this rate.
			node.SetParameter("FrameRate", frameRate);
			return frameRate;
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var frameRate = (FrameRate) value;
			var text = frameRate.FieldRate.ToString(CultureInfo.InvariantCulture);
			if (frameRate.Interlaced)
			{
				text += "i";
			}
			else
			{
				text += "p";
			}
			writer.WriteString(text);
		}
	}
}
