/*
 * Imports a COM interface identified by its Guid attribute, dispatched through IUnknown. Members
 * bind to native vtable slots in declaration order, so these two methods must keep their order.
 */
using System;
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.DragDrop
{
	[ComImport]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("DE5BF786-477A-11D2-839D-00C04FD918D0")]
	public interface IDragSourceHelper
	{
		/// <summary>
		/// Passes the image description by reference together with the data object being dragged.
		/// </summary>
		void InitializeFromBitmap(
			[In][MarshalAs(UnmanagedType.Struct)] ref ShDragImage dragImage,
			[In][MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IDataObject dataObject);

		void InitializeFromWindow(
			[In]IntPtr hwnd,
			[In]ref Win32Point pt,
			[In][MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IDataObject dataObject);
	}
}
