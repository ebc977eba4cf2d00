using MivaTro.Enterprise.Infrastructure.Extensions;

namespace MivaTro.Enterprise.Infrastructure.Windows
{
	//
	// Windows struct used in various calls
	//
	public struct POINT
	{
		/// <summary>
		/// x then y, both 32-bit; the order must match the native POINT.
		/// </summary>
		public int x;
		public int y;
	}
}
