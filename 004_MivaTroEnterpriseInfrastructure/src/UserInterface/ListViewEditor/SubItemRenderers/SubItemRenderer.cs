/*
 * Base for objects that paint one list view cell. Each renderer binds to an item, a column
 * property and the sub-item at that column's index, and reads its value through the property from
 * the item's Tag. Back and fore colours follow selection, focus and enabled state. Painting
 * records what was drawn in displayedValue and can then reposition an optional editor against the
 * first selected visible item. DrawSubItem without arguments only invalidates the cell; the list
 * view's next paint calls the overload that draws. The mouse hooks return false here, meaning not
 * handled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers
{
	public abstract class SubItemRenderer
	{
		public event Action<SubItemRenderer> Changed;

		protected ListView listView;
		protected ListViewItem item;
		protected ListViewItem.ListViewSubItem subItem;
		protected ColumnHeader column;
		protected ColumnProperty property;

		protected string displayedValue;

		protected SubItemRenderer( ListViewItem item, ColumnProperty property )
		{
			this.item = item;
			this.property = property;
			listView = item.ListView;
			column = property.Column;

			// The sub-item is found by the column's index, so the item must have a sub-item at
			// that position.
			subItem = item.SubItems[column.Index];
		}

		protected Color BackColor
		{
			get
			{
				var backColor = subItem.BackColor;

				// Selected rows, and every row of a disabled list, use the control colour; if the
				// list also has focus, the highlight colour is used instead.
				if (item.Selected == true || listView.Enabled == false)
				{
					backColor = SystemColors.Control;

					if (item.ListView != null && item.ListView.Focused == true)
						backColor = SystemColors.Highlight;
				}

				return backColor;
			}
		}

		protected Color ForeColor
		{
			get
			{
				var foreColor = subItem.ForeColor;

				if (item.Selected == true && item.ListView != null && item.ListView.Focused == true)
					foreColor = SystemColors.HighlightText;

				// Checked after the highlight case, so grey text wins for a disabled item or list
				// even when it is selected.
				if (item.IsEnabled() == false || listView.Enabled == false)
					foreColor = SystemColors.GrayText;

				return foreColor;
			}
		}

		public ColumnProperty EnabledProperty
		{
			get;
			set;
		}

		public virtual bool Enabled
		{
			get
			{
				return item.IsEnabled();
			}
			set
			{
				// Without an EnabledProperty setting does nothing, and the getter never reads that
				// property; it always asks item.IsEnabled().
				if (EnabledProperty == null)
					return;

				EnabledProperty.SetValue(item.Tag, value);
			}
		}

		public ColumnHeader Column
		{
			get
			{
				return column;
			}
		}

		public virtual bool IsDefaultState
		{
			get
			{
				return true;
			}
		}

		public string DisplayedValue
		{
			get
			{
				return displayedValue;
			}
		}

		public SubItemEditor Editor
		{
			get;
			set;
		}

		public ListViewItem Item
		{
			get
			{
				return item;
			}
		}

		public virtual ColumnProperty Property
		{
			get
			{
				return property;
			}
		}

		public object Value
		{
			get
			{
				return property.GetValue(item.Tag);
			}
		}

		public virtual string TextValue
		{
			get
			{
				return Value.ToString();
			}
		}

		public bool Visible
		{
			get
			{
				try
				{
					// Hidden when the row lies wholly above the client area or starts at or below
					// its bottom, or when the cell lies wholly left of it or starts beyond its
					// right edge. Any exception while reading bounds also counts as hidden.
					if ( ( item.Bounds.Y + item.Bounds.Height ) <= 0 )
						return false;

					if ( item.Bounds.Y >= listView.ClientRectangle.Height )
						return false;

					if ( ( subItem.Bounds.X + subItem.Bounds.Width ) < 0 )
						return false;

					if ( subItem.Bounds.X > listView.ClientRectangle.Width )
						return false;

					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		protected void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			var backBrush = new SolidBrush(BackColor);

			graphics.FillRectangle(backBrush, bounds);
		}

		protected void OnChanged()
		{
			if (Changed != null)
				Changed(this);
		}

		public virtual void Refresh()
		{
			if (Editor != null)
				Editor.Refresh();
		}

		public virtual void DrawSubItem()
		{
			// Only marks the cell for repainting; the actual drawing happens later through
			// DrawSubItem(graphics, bounds, updateEditor).
			listView.Invalidate(subItem.Bounds);
		}

		protected virtual void DrawSubItem(Graphics graphics, Rectangle bounds)
		{
			var textValue = TextValue;

			DrawBackground(graphics, bounds);

			graphics.DrawText(textValue, item.Font, bounds,
				2, ForeColor, BackColor);

			// Records the exact text painted for callers that read DisplayedValue.
			displayedValue = textValue;
		}

		public virtual void DrawSubItem(Graphics graphics, Rectangle bounds, bool updateEditor)
		{
			DrawSubItem(graphics, bounds);

			if (updateEditor == true)
				UpdateEditor();
		}

		public virtual bool OnMouseDown(MouseEventArgs e)
		{
			return false;
		}

		public virtual bool OnMouseMove(MouseEventArgs e)
		{
			return false;
		}

		public virtual bool OnMouseUp(MouseEventArgs e)
		{
			return false;
		}

		public void UpdateEditor()
		{
			if (Editor == null)
				return;

			// The editor is placed against the first selected visible row, which need not be this
			// renderer's item, and only when the editor agrees to update.
			var selectedItem = listView.FindFirstSelectedVisibleItem();

			if (Editor.ShouldUpdate(selectedItem) == true)
				Editor.UpdateEditor(selectedItem);
		}
	}
}
