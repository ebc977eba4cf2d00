/*
 * Paints a cell as text produced by the value's type converter, and shows an empty string for a
 * null value. Background, font, padding and colours are the same as the base text drawing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers
{
	public class TextSubItemRenderer : SubItemRenderer
	{
		public TextSubItemRenderer( ListViewItem item, ColumnProperty property ) : base( item, property )
		{
		}

		public override string TextValue
		{
			get
			{
				if ( Value == null )
					return "";

				// The converter is looked up from the value's runtime type, so enum members show
				// their names and other types use their registered converter.
				return TypeDescriptor.GetConverter( Value ).ConvertToString( Value );
			}
		}

		protected override void DrawSubItem(Graphics graphics, Rectangle bounds)
		{
			var textValue = TextValue;

			DrawBackground(graphics, bounds);

			graphics.DrawText(textValue, item.Font, bounds,
				2, ForeColor, BackColor);

			displayedValue = textValue;
		}
	}
}
