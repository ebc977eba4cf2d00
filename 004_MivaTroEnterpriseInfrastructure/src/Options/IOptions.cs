/*
 * IOptions names an options page with an image and an editor Type; IOptionsBase adds a display
 * name and OptionChanged, which passes the changed option's name.
 */
using System;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Options
{
	public delegate void OptionChangedEvent(string option);

	public interface IOptions
	{
		string Name { get; }

		Image Image { get; }

		Type EditorType { get; }
	}

	public interface IOptionsBase : IOptions
	{
		// Notifies clients that an option has changed.
		event OptionChangedEvent OptionChanged;

		string DisplayName { get; }
	}
}
