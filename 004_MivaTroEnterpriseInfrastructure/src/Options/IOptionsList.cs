/*
 * A named, icon-bearing group exposing an enumerable sequence of IOptions.
 */
using System.Collections.Generic;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Options
{
	public interface IOptionsList
	{
		string Name { get; }

		Icon Icon { get; }

		IEnumerable<IOptions> List { get; }
	}
}
