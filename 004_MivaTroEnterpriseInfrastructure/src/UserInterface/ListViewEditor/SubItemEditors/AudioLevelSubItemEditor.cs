/*
 * Edits an integer audio level in a narrow, borderless, right-aligned text box placed just inside
 * the cell. Reading parses the text and clamps it with the audio level renderer's bounds. Writing
 * shows "-∞" for any level at or below the minimum.
 */
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors
{
	public class AudioLevelSubItemEditor : TextBoxSubItemEditor
	{
		protected const int AudioLevelEditorWidth = 18;

		public AudioLevelSubItemEditor(ColumnProperty property) : base(property)
		{
			textBox.BorderStyle = BorderStyle.None;
			textBox.Width = AudioLevelEditorWidth;
			textBox.TextAlign = HorizontalAlignment.Right;
		}

		protected override int GetLeft(ListViewItem.ListViewSubItem subItem)
		{
			return subItem.Bounds.Left + 1;
		}

		protected override int GetTop(ListViewItem.ListViewSubItem subItem)
		{
			return subItem.Bounds.Top + 2;
		}

		protected override int GetWidth(ListViewItem.ListViewSubItem subItem)
		{
			return AudioLevelEditorWidth;
		}

		protected override bool GetMultiline(ListViewItem.ListViewSubItem subItem)
		{
			return false;
		}

		public override object Value
		{
			get
			{
				// An empty box or a lone "-" returns the property's current value, so the stored
				// level stays as it is.
				if (textBox.Text == string.Empty || textBox.Text == "-")
					return property.GetValue(item.Tag);

				int level;

				// Text that does not parse as an int reads as LevelMin. This includes the "-∞"
				// that the setter writes, so a minimum level round-trips.
				if (int.TryParse(textBox.Text, out level) == false)
					return AudioLevelSubItemRenderer.LevelMin;

				level = AudioLevelSubItemRenderer.ForceLevelBounds(level);

				return level;
			}
			set
			{
				var level = (int)value;
				var valueString = level.ToString();

				// For example, a level equal to LevelMin, or any lower one, is shown as "-∞"
				// rather than as its number.
				if (level <= AudioLevelSubItemRenderer.LevelMin)
					valueString = "-∞";

				textBox.Text = valueString;
			}
		}
	}
}
