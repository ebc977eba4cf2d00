/*
 * Parity choices whose numeric values match System.IO.Ports.Parity, so they can be cast directly.
 */
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum SerialParity
	{
		None = 0,
		Odd = 1,
		Even = 2,
		Mark = 3,
		Space = 4
	}
}
