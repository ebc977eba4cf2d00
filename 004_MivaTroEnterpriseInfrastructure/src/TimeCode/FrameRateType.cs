/*
 * Frame-rate choices whose rate lives in the FrameRateAttribute argument, not in the integer
 * value; for example, _29_97 is stored as 4 and _24 as 1.
 */
namespace MivaTro.Enterprise.Infrastructure.TimeCode
{
	public enum FrameRateType
	{
		[FrameRateAttribute(29.97)]
		_29_97 = 4,

		[FrameRateAttribute(23)]
		_23 = 9,

		[FrameRateAttribute(24)]
		_24 = 1,

		[FrameRateAttribute(25)]
		_25 = 2,

		[FrameRateAttribute(30)]
		_30 = 3,

		[FrameRateAttribute(48)]
		_48 = 5,

		[FrameRateAttribute(50)]
		_50 = 6,

		[FrameRateAttribute(59.94)]
		_59_94 = 8,

		[FrameRateAttribute(60)]
		_60 = 7,

		[FrameRateAttribute(100)]
		_100 = 10
	}
}
