/*
 * Device element contract with an Id, an Image and an Updated event.
 */
using System;
using System.Drawing;

namespace Renlerix.Enterprise.Automation.Devices
{

	public interface IDeviceElement
	{
		event Action<IDeviceElement> Updated;
		string Id { get; }
		Image Image { get; }
	}
}
