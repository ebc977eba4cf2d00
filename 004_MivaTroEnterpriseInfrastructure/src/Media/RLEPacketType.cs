/*
 * Two run-length packet kinds: RAW is 0 and RUN_LENGTH is 1.
 */
namespace MivaTro.Enterprise.Infrastructure.Media
{
	public enum RLEPacketType
	{
		RAW = 0,
		RUN_LENGTH = 1
	}
}
