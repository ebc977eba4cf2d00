/*
 * Uses the numeric editor's control for double values: reading converts the control's decimal to
 * double, and writing accepts anything whose string form parses as a decimal, clamped to Minimum
 * and Maximum.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors
{
	public class DoubleNumericUpDownSubItemEditor : NumericUpDownSubItemEditor
	{
		public DoubleNumericUpDownSubItemEditor(ColumnProperty property) : base(property)
		{
		}

		public override object Value
		{
			get
			{
				return Convert.ToDouble(numericUpDown.Value);
			}
			set
			{
				decimal val;

				// Text that does not parse as a decimal sets the control to Minimum.
				if (decimal.TryParse(value.ToString(), out val) == true)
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
	}
}
