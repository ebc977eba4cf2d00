/*
 * UNKNOWN is implicitly 0, so default(TGAFormat) yields UNKNOWN.
 */
namespace MivaTro.Enterprise.Infrastructure.Media
{
	public enum TGAFormat
	{
		UNKNOWN,
		ORIGINAL_TGA = 100,
		NEW_TGA = 200
	}
}
