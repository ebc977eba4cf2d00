/*
 * Imports a second COM interface by its GUID. ComImport interfaces bind by slot order, and
 * inherited members would not occupy this interface's slots, so the first two methods are repeated
 * here in the same order, ahead of SetFlags.
 */
using System;
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.DragDrop
{
	[ComImport]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("83E07D0D-0C5F-4163-BF1A-60B274051E40")]
	public interface IDragSourceHelper2
	{
		void InitializeFromBitmap(
			[In][MarshalAs(UnmanagedType.Struct)] ref ShDragImage dragImage,
			[In][MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IDataObject dataObject);

		void InitializeFromWindow(
			[In]IntPtr hwnd,
			[In]ref Win32Point pt,
			[In][MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IDataObject dataObject);

		/// <summary>
		/// Takes raw integer flags, which are passed through unchanged.
		/// </summary>
		void SetFlags([In] int dwFlags);
	}
}
