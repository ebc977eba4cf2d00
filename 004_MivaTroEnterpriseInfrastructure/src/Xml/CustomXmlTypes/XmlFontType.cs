using System;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace MivaTro.Enterprise.Infrastructure.Xml.CustomXmlTypes
{
	public class XmlFontType : XmlType
	{
		public XmlFontType() 
			: base(typeof(Font))
		{
		}

		public override object ReadObject(XmlTypeNode node)
		{
			var name = "";
			var size = 0.0f;
			var style = FontStyle.Regular;

			foreach (var childNode in node.ChildNodes)
			{
				switch (childNode.Name)
				{
					case "Name":
						name = childNode.Text;
						break;
					case "Size":
						// Invariant culture matches the Size text written below.
						size = float.Parse(childNode.Text, CultureInfo.InvariantCulture);
						break;
					case "Style":
						// Style is a comma list of FontStyle names. Each one is OR'd onto Regular,
						// which is zero, so "Bold,Italic" gives Bold|Italic.
						var strings  = childNode.Text.Split(new[] {','});
						foreach(var s in strings)
						{
							var enumValue = (FontStyle) Enum.Parse(typeof (FontStyle), s);
							style = style | enumValue;
						}
						break;
				}
			}
			// A missing Name leaves an empty family name, and a missing Size leaves 0.
			return new Font(name, size, style);
		}

		public override void WriteObject(XmlTypeWriter writer, object value, XmlWriteParameters parameters)
		{
			var fontReference = value as Font;
			writer.WriteAttribute("Name", fontReference.FontFamily.Name);
			writer.WriteAttribute("Size", fontReference.Size.ToString(CultureInfo.InvariantCulture));
			// Regular is zero, so it never passes the mask test; a regular font writes no Style
			// attribute and reads back as Regular.
			var values = Enum.GetValues( typeof (FontStyle)).Cast<FontStyle>();
			var s = "";
			foreach(var v in values)
			{
				if ((fontReference.Style & v) != 0)
				{
					if (s != "")
					{
						s += ",";
					}
					s += v.ToString();
				}
			}
			if (s != "")
			{
				writer.WriteAttribute("Style", s);
			}
		}
	}
}
