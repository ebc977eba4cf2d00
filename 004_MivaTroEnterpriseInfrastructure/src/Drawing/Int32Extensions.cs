/*
 * Rounds halves away from zero and uses them to center one length inside another:
 * GetCenterOffset(10, 5) is 5 - 3 = 2.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
	public static class Int32Extensions
	{
		public static double GetRoundedHalf(this int value)
		{
			return Math.Round (value / 2.0, MidpointRounding.AwayFromZero);
		}

		public static int GetCenterOffset(this int totalSize, int size)
		{
			return (int)(totalSize.GetRoundedHalf() - size.GetRoundedHalf());
		}
	}
}
