/*
 * Connection states, each with a display image. Incoming connections use WaitingForConnection,
 * Disabled, Enabled and PortInUseError. Outgoing ones use NotConnected, Connecting, Connected and
 * Disconnecting. Both use ConnectionError.
 */
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum StatusType
	{
		[ResourceImageName("hourglass")]
		WaitingForConnection,

		[ResourceImageName("disable_gray")]
		Disabled,

		[ResourceImageName("check")]
		Enabled,

		[ResourceImageName("disable_gray")]
		NotConnected,

		[ResourceImageName("hourglass")]
		Connecting,

		[ResourceImageName("check")]
		Connected,

		[ResourceImageName("hourglass")]
		Disconnecting,

		[ResourceImageName("error")]
		ConnectionError,

		[ResourceImageName("error")]
		PortInUseError
	}
}
