/*
 * Edits a sub-item through a combo box, either one built here (owner-drawn drop-down list) or one
 * passed in and marked custom. DropDownStyle decides the behaviour: list style uses the selected
 * item for its change event and its Value, other styles use the text. Writing Value first
 * refreshes the item list, from the Filter if set, otherwise from the enum values of the property
 * type. The list is rebuilt only when its contents differ. Each UpdateEditor resizes items to the
 * row height, and updates are skipped while the box has focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors
{
	public class ComboBoxSubItemEditor : SubItemEditor
	{
		protected ComboBox comboBox;
		/// <summary>
		/// True when the combo box was supplied by the caller. Such a box gets items only from a
		/// Filter; otherwise its own items are left alone.
		/// </summary>
		protected bool isCustom;

		public ComboBoxSubItemEditor(ColumnProperty property) : base(property)
		{
			// The InitializeControl override reads the comboBox field, so the field must be
			// assigned before that call in both constructors.
			CreateComboBox();

			InitializeControl(comboBox);
		}

		public ComboBoxSubItemEditor(ColumnProperty property, ComboBox comboBox) : base(property)
		{
			this.comboBox = comboBox;
			isCustom = true;

			InitializeControl(comboBox);
		}

		protected override void InitializeControl(Control control)
		{
			base.InitializeControl(control);

			// A drop-down list has no editable text, so a selection change is the signal. Other
			// styles report edits through TextChanged.
			if (comboBox.DropDownStyle == ComboBoxStyle.DropDownList)
				comboBox.SelectedIndexChanged += OnValueChanged;
			else
				comboBox.TextChanged += OnValueChanged;
		}

		protected ComboBox CreateComboBox()
		{
			comboBox = new ComboBox();
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.DrawMode = DrawMode.OwnerDrawFixed;
			comboBox.DrawItem += ComboBoxDrawItem;

			return comboBox;
		}

		protected override int GetLeft(ListViewItem.ListViewSubItem subItem)
		{
			return subItem.Bounds.Left - 1;
		}

		protected override int GetTop(ListViewItem.ListViewSubItem subItem)
		{
			var comboBoxTop = 0;

			// Rows 19 pixels high or less clamp the item height to 15, and the box is offset by
			// GetCenterOffset of that height plus 3. Taller rows keep an offset of 0. Both cases
			// are then shifted up one pixel.
			if (GetItemHeight(subItem) <= 15)
				comboBoxTop = subItem.Bounds.Height.GetCenterOffset(GetItemHeight(subItem) + 3);

			return subItem.Bounds.Top + comboBoxTop - 1;
		}

		protected override int GetHeight(ListViewItem.ListViewSubItem subItem)
		{
			return comboBox.Height;
		}

		protected int GetItemHeight(ListViewItem.ListViewSubItem subItem)
		{
			// Row height minus 4, never below 15. A 24-pixel row gives 20 and a 16-pixel row gives
			// 15.
			int itemHeight = subItem.Bounds.Height - 4;

			if (itemHeight < 15)
				itemHeight = 15;

			return itemHeight;
		}

		public IPropertyValueFilter Filter { get; set; }

		public override object Value
		{
			get
			{
				if (comboBox.DropDownStyle == ComboBoxStyle.DropDownList)
					return comboBox.SelectedItem;

				return comboBox.Text;
			}
			set
			{
				// Filling the items first lets SelectedItem find the value in the current list.
				AddComboBoxItems();

				if (comboBox.DropDownStyle == ComboBoxStyle.DropDownList)
					comboBox.SelectedItem = value;
				else
					comboBox.Text = value == null ? string.Empty : value.ToString();
			}
		}

		protected void ComboBoxDrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();

			// An index below zero means there is no item to draw, so only the background is
			// painted.
			if (e.Index < 0)
				return;

			var textColor = comboBox.ForeColor;

			// Selected or focused items both use the highlight text colour on the highlighted
			// background.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				textColor = SystemColors.HighlightText;

			if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
				textColor = SystemColors.HighlightText;

			var item = comboBox.Items[e.Index];
			// The item's type converter supplies the text, so enum members and other types show
			// their converted string.
			var text = TypeDescriptor.GetConverter(item).ConvertToString(item);
			var textSize = TextRenderer.MeasureText(text, comboBox.Font);

			var top = e.Bounds.Top;
			// Centers the text vertically. For example, with a 15-high row and 13-high text: 15/2
			// is 7, and 6.5 rounded away from zero is 7, giving an offset of 0.
			var offset = ((e.Bounds.Height / 2) - Math.Round(textSize.Height / 2.0, MidpointRounding.AwayFromZero));
			top += (int)offset;

			var formatBounds = new Rectangle(e.Bounds.Left, top, e.Bounds.Width, e.Bounds.Height + 1);

			TextRenderer.DrawText(e.Graphics, text, comboBox.Font, formatBounds, textColor, TextFormatFlags.WordEllipsis);
		}

		public override void Refresh()
		{
			base.Refresh();

			// Clears the selection after the base refresh. For an editable combo, this empties
			// the text.
			Value = null;
		}

		public override void Reset()
		{
			comboBox.SelectedIndex = -1;
		}

		protected void AddComboBoxItems()
		{
			// A Filter takes precedence. Without one, a non-enum property ends with an empty
			// array, which clears any previous items.
			Array values = null;

			if (Filter != null)
			{
				values = Filter.GetValues(Property, item.Tag);
			}
			else
			{
				if (isCustom == true)
					return;

				if (Property.PropertyType.IsEnum == true)
					values = Enum.GetValues(Property.PropertyType);
			}

			if (values == null)
				values = new object[] {};

			var update = false;

			// Items are compared with Equals element by element. The list is cleared and refilled
			// only when the count or any element differs, so an unchanged list keeps its
			// selection.
			if (values.Length != comboBox.Items.Count)
				update = true;
			else
				for (var i = 0; i < values.Length; i++)
					if (comboBox.Items[i].Equals(values.GetValue(i)) == false)
					{
						update = true;
						break;
					}

			if (update == true)
			{
				comboBox.Items.Clear();

				foreach (var value in values)
					comboBox.Items.Add(value);
			}
		}

		public override bool ShouldUpdate(ListViewItem item)
		{
			// While the box has focus and the item is in a list view, the base update is skipped
			// and the editor is not moved or refreshed mid-edit.
			if (comboBox.Focused && item != null && item.ListView != null)
				return false;

			return base.ShouldUpdate(item);
		}

		public override void UpdateEditor(ListViewItem item)
		{
			base.UpdateEditor(item);

			// The base update can leave subItem null; in that case there is no row height to copy.
			if (subItem == null)
				return;

			comboBox.ItemHeight = GetItemHeight(subItem);
		}
	}
}
