/*
 * A TrackBar that, each time it gains focus, sends message 0x0128 to its own window with a wParam
 * built by MakeParam from 1 and 1, which is 0x00010001.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	public class NoFocusTrackBar : TrackBar
	{
		[DllImport("user32.dll")]
		public static extern Int32 SendMessage(IntPtr window, UInt32 message, Int32 wordParam, Int32 longParam);

		protected override void OnGotFocus(EventArgs args)
		{
			base.OnGotFocus(args);
			SendMessage(Handle, 0x0128, MakeParam(1, 1), 0);
		}

		private static Int32 MakeParam(Int32 lowWord, Int32 highWord)
		{
			return (highWord << 16) | (lowWord & 0xffff);
		}
	}
}
