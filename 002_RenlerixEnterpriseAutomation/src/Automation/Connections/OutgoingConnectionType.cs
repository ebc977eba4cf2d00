/*
 * Lists the two kinds of outgoing connection, network or serial.
 */
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum OutgoingConnectionType
	{
		Network,
		Serial
	}
}
