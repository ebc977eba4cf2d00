/*
 * Edits an integer in a NumericUpDownControl. Its Minimum, Maximum and DecimalPlaces come from
 * attributes on the column property, defaulting to the full int range and zero places. Writing
 * Value parses the value's string, clamps it to that range and falls back to Minimum. Reading
 * truncates the decimal to int. The control sits one pixel inside the cell's left edge, is
 * vertically centered, and is four pixels narrower than the column.
 */
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Attributes;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemControls;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors
{
	public class NumericUpDownSubItemEditor : SubItemEditor
	{
		protected NumericUpDownControl numericUpDown;

		public NumericUpDownSubItemEditor(ColumnProperty property) : base(property)
		{
			numericUpDown = new NumericUpDownControl();
			// Each bound is read from its attribute when present. Without the attributes the
			// control spans int.MinValue to int.MaxValue with no decimal places.
			numericUpDown.Minimum = property.GetAttribute<MinimumAttribute, int>(int.MinValue);
			numericUpDown.Maximum = property.GetAttribute<MaximumAttribute, int>(int.MaxValue);
			numericUpDown.DecimalPlaces = property.GetAttribute<DecimalPlacesAttribute, int>(0);
			numericUpDown.ValueChanged += OnValueChanged;

			InitializeControl(numericUpDown);
		}

		public override object Value
		{
			get
			{
				// The cast truncates toward zero, so with DecimalPlaces above zero a shown 2.7
				// reads as 2.
				return (int)numericUpDown.Value;
			}
			set
			{
				int val;

				// Only whole-number text passes. For example, "12.5" fails int.TryParse and the
				// control drops to Minimum; 500 with a Maximum of 100 becomes 100.
				if (int.TryParse(value.ToString(), out val) == true)
				{
					if (val < numericUpDown.Minimum)
						numericUpDown.Value = numericUpDown.Minimum;
					else if (val > numericUpDown.Maximum)
						numericUpDown.Value = numericUpDown.Maximum;
					else
						numericUpDown.Value = val;
				}
				else
				{
					numericUpDown.Value = numericUpDown.Minimum;
				}
			}
		}

		protected override int GetLeft(ListViewItem.ListViewSubItem subItem)
		{
			return subItem.Bounds.Left + 1;
		}

		protected override int GetTop(ListViewItem.ListViewSubItem subItem)
		{
			// Centers the control using its height minus one pixel.
			int textBoxTop = subItem.Bounds.Height.GetCenterOffset(numericUpDown.Height - 1);

			return subItem.Bounds.Top + textBoxTop;
		}

		protected override int GetWidth(ListViewItem.ListViewSubItem subItem)
		{
			return Column.Width - 4;
		}

		protected override int GetHeight(ListViewItem.ListViewSubItem subItem)
		{
			return numericUpDown.Height;
		}

		public override void SetToolTip(ToolTip toolTip)
		{
			// The tooltip text is the column property's ToolTip, attached through the control
			// itself.
			numericUpDown.SetToolTip(toolTip, property.ToolTip);
		}
	}
}
