/*
 * Edits a time of day with a spin-button DateTimePicker. The picker starts at 89 by 20 and is laid
 * out three pixels inside the cell's left edge, three pixels narrower than the column, and
 * vertically centered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors
{
	public class TimeSubItemEditor : SubItemEditor
	{
		protected DateTimePicker dateTimePicker;

		public TimeSubItemEditor(ColumnProperty property) : base(property)
		{
			dateTimePicker = new DateTimePicker();
			dateTimePicker.Format = DateTimePickerFormat.Time;
			dateTimePicker.ShowUpDown = true;
			dateTimePicker.Size = new Size(89, 20);
			dateTimePicker.ValueChanged += OnValueChanged;

			InitializeControl(dateTimePicker);
		}

		protected override int GetLeft(ListViewItem.ListViewSubItem subItem)
		{
			return subItem.Bounds.Left + 3;
		}

		protected override int GetTop(ListViewItem.ListViewSubItem subItem)
		{
			int topOffset = subItem.Bounds.Height.GetCenterOffset(dateTimePicker.Height - 1);

			// For the Segoe UI item font the picker's full height is centered; other fonts center
			// its height minus one pixel.
			if (item.Font.Name == "Segoe UI")
				topOffset = subItem.Bounds.Height.GetCenterOffset(dateTimePicker.Height);

			return subItem.Bounds.Top + topOffset;
		}

		protected override int GetWidth(ListViewItem.ListViewSubItem subItem)
		{
			return Column.Width - 3;
		}

		public override object Value
		{
			get
			{
				return dateTimePicker.Value;
			}
			set
			{
				// The value must be a DateTime, and the picker rejects dates outside its MinDate
				// and MaxDate range.
				dateTimePicker.Value = (DateTime)value;
			}
		}
	}
}
