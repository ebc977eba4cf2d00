/*
 * Frame buffer choices: Active is 0, and Fb1 to Fb4 carry their own numbers.
 */
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.Automation.Lyric.Devices
{
	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum FrameBufferType
	{
		Active = 0,
		Fb1 = 1,
		Fb2 = 2,
		Fb3 = 3,
		Fb4 = 4
	}
}
