/*
 * A font signature held as inline fixed arrays of four ints and one long, filled only by
 * marshaling.
 */
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.Windows.FontManager
{
	public struct FontSignature
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public readonly int[] fsUsb;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
		public readonly long[] fsCsb;
	}
}
