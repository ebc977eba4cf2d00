/*
 * A managed mirror of a native list-view group record; field order must match, and header and
 * footer marshal as wide-string pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
	public struct LVGROUP
	{
		public UInt32 cbSize;
		public UInt32 mask;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string pszHeader;
		public int cchHeader;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string pszFooter;
		public int cchFooter;
		public int iGroupId;
		public UInt32 stateMask;
		public UInt32 state;
		public UInt32 uAlign;
	}
}
