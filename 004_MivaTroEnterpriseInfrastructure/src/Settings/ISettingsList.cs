/*
 * A named, icon-bearing group exposing an enumerable sequence of ISettings.
 */
using System.Collections.Generic;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Settings
{
	public interface ISettingsList
	{
		string Name { get; }

		Icon Icon { get; }

		IEnumerable<ISettings> List { get; }
	}
}
