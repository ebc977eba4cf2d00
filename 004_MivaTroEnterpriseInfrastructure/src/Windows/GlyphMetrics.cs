/*
 * Glyph measurements: black-box size, an origin POINT and cell increments stored as shorts.
 */
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.Windows
{
	public struct GlyphMetrics
	{
		public int BlackBoxX;
		public int BlackBoxY;
		[MarshalAs(UnmanagedType.Struct)] public POINT GlyphOrigin;
		public short CellIncX;
		public short CellIncY;
	}
}
