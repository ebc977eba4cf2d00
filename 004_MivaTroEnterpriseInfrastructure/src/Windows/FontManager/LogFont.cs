/*
 * Managed layout of the native LOGFONT that Gdi32.GetObject fills. CharSet.Auto picks the wide
 * form, so FaceName is read as UTF-16.
 */
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.Windows.FontManager
{
	/// <summary>
	/// The native LOGFONT; field order and sizes must match it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct LogFont
	{
		public int Height;
		public int Width;
		public int Escapement;
		public int Orientation;
		public FontWeight Weight;

		/// <summary>
		/// Marshaled as one byte to match the single-byte italic field.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		public bool Italic;

		public byte Underline;
		public byte StrikeOut;
		public FontCharSet CharacterSet;
		public byte OutPrecision;
		public byte ClipPrecision;
		public byte Quality;
		public byte PitchAndFamily;

		/// <summary>
		/// 32 characters including the terminator, so at most 31 visible characters fit.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string FaceName;
	}
}
