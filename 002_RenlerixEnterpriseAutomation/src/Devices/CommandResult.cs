/*
 * Outcomes a device command can report, from success through error, cancel, missing response or
 * missing scene.
 */
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.Automation.Devices
{
	[TypeConverter(typeof(ResourceEnumConverter))]
	public enum CommandResult
	{
		Success,
		Error,
		Cancel,
		NoResponse,
		InvalidResponse,
		AutomationNotConnected,
		SceneDoesNotExist
	}
}
