/*
 * Stop-bit choices with display names, numbered to match System.IO.Ports.StopBits for a direct
 * cast.
 */
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum SerialStopBits
	{
		None = 0,
		[ResourceName("1")]
		One = 1,
		[ResourceName("2")]
		Two = 2,
		[ResourceName("1.5")]
		OnePointFive = 3
	}
}
