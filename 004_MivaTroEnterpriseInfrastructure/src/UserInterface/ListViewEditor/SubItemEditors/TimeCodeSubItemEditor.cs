/*
 * Wraps a TimeCodeEditor control as a sub-item editor. Its TimeCodeChanged event feeds
 * OnValueChanged, and Value passes the time code straight through. The control spans the full
 * column width, one pixel right of and one pixel above the cell's corner.
 */
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.TimeCode;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemEditors
{
	public class TimeCodeSubItemEditor : SubItemEditor
	{
		private readonly TimeCodeEditor editor;

		public TimeCodeSubItemEditor(ColumnProperty property) : base(property)
		{
			editor = new TimeCodeEditor();
			editor.TimeCodeChanged += OnValueChanged;

			InitializeControl(editor);
		}

		public override object Value
		{
			get
			{
				return editor.TimeCode;
			}
			set
			{
				// The incoming object is cast to TimeCode.TimeCode, so other types throw an
				// InvalidCastException.
				editor.TimeCode = (TimeCode.TimeCode)value;
			}
		}

		protected override int GetHeight(ListViewItem.ListViewSubItem subItem)
		{
			return editor.Height;
		}

		protected override int GetLeft(ListViewItem.ListViewSubItem subItem)
		{
			return subItem.Bounds.Left + 1;
		}

		protected override int GetTop(ListViewItem.ListViewSubItem subItem)
		{
			return subItem.Bounds.Top - 1;
		}

		protected override int GetWidth(ListViewItem.ListViewSubItem subItem)
		{
			return Column.Width;
		}
	}
}
