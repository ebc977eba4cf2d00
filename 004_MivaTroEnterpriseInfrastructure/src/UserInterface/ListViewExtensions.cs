/*
 * Extension helpers for Windows Forms list views and items: an enabled test based on checkboxes, a
 * search for a selected item lying inside the client area, the colors a selected item is drawn in,
 * and two native changes sent through SendMessage. Icon spacing is one message to the list view
 * itself. Sort arrows go to the header control: its handle is fetched first, then each column's
 * format is read, its sort bits are edited and it is written back.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using MivaTro.Enterprise.Infrastructure.Windows;

	public static class ListViewExtensions
	{
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Same SendMessage entry point, with lParam marshalled by reference so the header can fill
		/// the struct on HDM_GETITEM and read it back on HDM_SETITEM.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessageLVCOLUMN(IntPtr hWnd, int Msg, IntPtr wParam, ref LVCOLUMN lPLVCOLUMN);

		private const int LVM_FIRST = 0x1000;
		private const int LVM_SETICONSPACING = LVM_FIRST + 53;

		private const int HDI_FORMAT = 0x0004;
		private const int HDF_SORTUP = 0x0400;
		private const int HDF_SORTDOWN = 0x0200;
		private const int LVM_GETHEADER = LVM_FIRST + 31;
		private const int HDM_GETITEM = 0x1200 + 11;
		private const int HDM_SETITEM = 0x1200 + 12;

		/// <summary>
		/// Only mask and fmt are used here. fmt must stay the sixth field, after mask, cx, pszText,
		/// hbm and cchTextMax, because the header reads the format at that offset.
		/// </summary>
		private struct LVCOLUMN
		{
			public int mask;
			public int cx;

			[MarshalAs(UnmanagedType.LPTStr)]
			public string pszText;

			public IntPtr hbm;
			public int cchTextMax;
			public int fmt;
			public int iSubItem;
			public int iImage;
			public int iOrder;
		}

		/// <summary>
		/// An item counts as enabled when its list view shows no checkboxes; otherwise, or when the
		/// item belongs to no list view, its Checked state decides.
		/// </summary>
		public static bool IsEnabled(this ListViewItem item)
		{
			if (item.ListView != null && !item.ListView.CheckBoxes)
			{
				return true;
			}
			return item.Checked;
		}

		/// <summary>
		/// Iterates over the selected items and determines if it's the first one that's visible.
		/// It uses the client rectangle of the list view and the bounds of the selected items
		/// to try this determination.
		/// </summary>
		public static ListViewItem FindFirstSelectedVisibleItem(this ListView listView)
		{
			try
			{
				foreach (ListViewItem item in listView.SelectedItems)
				{
					// Y must be strictly positive, so a selected item whose top edge is exactly 0,
					// or lies above the top, is passed over.
					if (item.Bounds.Y > 0 && item.Bounds.Y < listView.ClientRectangle.Height)
					{
						return item;
					}
				}
				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static Color GetBackColor(this ListViewItem item)
		{
			Color backColor = item.BackColor;
			if (item.Selected)
			{
				if (item.Focused)
				{
					backColor = SystemColors.Highlight;
				}
				else
				{
					backColor = SystemColors.Control;
				}
			}
			return backColor;
		}

		public static Color GetForeColor(this ListViewItem item)
		{
			Color color = item.ForeColor;
			if (item.Selected)
			{
				if (item.Focused)
				{
					color = SystemColors.HighlightText;
				}
				else
				{
					color = SystemColors.ControlText;
				}
			}
			return color;
		}

		public static void SetIconSpacing(this ListView listView, int x, int y)
		{
			// lParam packs x in the low word and y in the high word: x = 75 and y = 90 give 75 +
			// 90 * 65536 = 5,898,315.
			User32.SendMessage(listView.Handle, LVM_SETICONSPACING, 0, x + (y * 65536));
		}

		/// <summary>
		/// Every column is visited, so an arrow left on another column is cleared; SortOrder.None
		/// clears them all.
		/// </summary>
		public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
		{
			IntPtr columnHeader = SendMessage(listView.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

			for (int columnNumber = 0; columnNumber <= listView.Columns.Count - 1; columnNumber++)
			{
				IntPtr pointer = new IntPtr(columnNumber);
				LVCOLUMN lvColumn = new LVCOLUMN();
				lvColumn.mask = HDI_FORMAT;
				// Reading first keeps the column's other format flags when the struct is written
				// back.
				SendMessageLVCOLUMN(columnHeader, HDM_GETITEM, pointer, ref lvColumn);

				if (order != SortOrder.None && columnNumber == columnIndex)
				{
					switch (order)
					{
						case SortOrder.Ascending:
							lvColumn.fmt &= ~HDF_SORTDOWN;
							lvColumn.fmt |= HDF_SORTUP;
							break;

						case SortOrder.Descending:
							lvColumn.fmt &= ~HDF_SORTUP;
							lvColumn.fmt |= HDF_SORTDOWN;
							break;
					}
				}
				else
				{
					lvColumn.fmt &= ~(HDF_SORTDOWN | HDF_SORTUP);
				}
				SendMessageLVCOLUMN(columnHeader, HDM_SETITEM, pointer, ref lvColumn);
			}
		}
	}
}
