using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.DragDrop
{
	/// <summary>
	/// Specifies the type of drop operation to be performed and the text for display in the drag image.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 1044, CharSet = CharSet.Unicode)]
	public struct DropDescription
	{
		/// <summary>
		/// Size 1044 is 4 bytes for type plus two 260-character Unicode buffers of 520 bytes each.
		/// </summary>
		public int type;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szMessage;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szInsert;
	};
}
