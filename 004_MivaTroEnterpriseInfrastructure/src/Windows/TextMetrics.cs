/*
 * A text-metric record received through marshaling; its readonly fields are written only by the
 * marshaler, so their order and widths must match the native layout.
 */
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.Windows
{
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct TextMetrics
	{
		public readonly int Height;
		public readonly int Ascent;
		public readonly int Descent;
		public readonly int InternalLeading;
		public readonly int ExternalLeading;
		public readonly int AveCharWidth;
		public readonly int MaxCharWidth;
		public readonly int Weight;
		public readonly int Overhang;
		public readonly int DigitizedAspectX;
		public readonly int DigitizedAspectY;
		/// <summary>
		/// Under CharSet.Auto these four chars are one or two bytes wide depending on platform,
		/// which moves the byte fields that follow them.
		/// </summary>
		public readonly char FirstChar;
		public readonly char LastChar;
		public readonly char DefaultChar;
		public readonly char BreakChar;
		public readonly byte Italic;
		public readonly byte Underlined;
		public readonly byte StruckOut;
		public readonly byte PitchAndFamily;
		public readonly byte CharacterSet;
	}
}
