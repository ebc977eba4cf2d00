/*
 * UNKNOWN is -1, so default(VerticalTransferOrder) is BOTTOM, not UNKNOWN.
 */
namespace MivaTro.Enterprise.Infrastructure.Media
{
	public enum VerticalTransferOrder
	{
		UNKNOWN = -1,
		BOTTOM,
		TOP
	}
}
