using MivaTro.Enterprise.Infrastructure.Extensions;

namespace MivaTro.Enterprise.Infrastructure.Windows
{
	//
	// Windows struct used in various calls
	//
	public struct FIXED
	{
		/// <summary>
		/// fract precedes value. Reads as value + fract/65536, so value 1 with fract 16384 gives
		/// 1.25.
		/// </summary>
		public short fract;
		public short value;
	}
}
