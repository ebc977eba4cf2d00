/*
 * A drag image description holding size, offset, bitmap handle and color key, laid out
 * sequentially.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.DragDrop
{
	public struct ShDragImage
	{
		public Win32Size sizeDragImage;
		public Win32Point ptOffset;
		public IntPtr hbmpDragImage;
		public int crColorKey;
	}
}
