/*
 * A text-metric record received through marshaling; its readonly fields are written only by the
 * marshaler, so their order and types must match the native layout exactly.
 */
using System;
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.Windows.FontManager
{
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct NewTextMetric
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
		/// Under CharSet.Auto these chars marshal one or two bytes wide depending on platform,
		/// which shifts every later offset.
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
		/// <summary>
		/// These four trailing fields are what this record carries beyond TextMetrics.
		/// </summary>
		public readonly int Flags;
		public readonly int SizeEM;
		public readonly int CellHeight;
		public readonly int AvgWidth;
	}
}
