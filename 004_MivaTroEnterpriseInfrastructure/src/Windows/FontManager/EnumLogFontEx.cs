/*
 * A font enumeration record: a LogFont followed by inline name buffers of 64, 32 and 32
 * characters; ByValTStr truncates longer strings, and CharSet.Auto picks the character width.
 */
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.Windows.FontManager
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct EnumLogFontEx
	{
		public LogFont elfLogFont;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string elfFullName;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string elfStyle;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string elfScript;
	}
}
