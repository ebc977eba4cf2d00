/*
 * Time-code unit kinds; None is 0 and so the default.
 */
namespace MivaTro.Enterprise.Infrastructure.TimeCode
{
	public enum TimeCodeUnitType
	{
		None,
		Hours,
		Minutes,
		Seconds,
		Frames
	}
}
