/*
 * A 2x2 transform made of four FIXED entries, each a fract and value short pair, in native order.
 */
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.Windows
{
	public struct Matrix2
	{
		[MarshalAs(UnmanagedType.Struct)] public FIXED eM11;
		[MarshalAs(UnmanagedType.Struct)] public FIXED eM12;
		[MarshalAs(UnmanagedType.Struct)] public FIXED eM21;
		[MarshalAs(UnmanagedType.Struct)] public FIXED eM22;
	}
}
