/*
 * ISettings carries only a name, and ISettingsBase adds a display name, image and editor Type; the
 * delegates pass either a changed setting name or a SettingsBase.
 */
using System;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Settings
{
	public delegate void SettingChangedEvent(string setting);

	public delegate void SaveRequestedEvent(
		SettingsBase settings);

	public interface ISettings
	{
		string Name { get; }
	}

	public interface ISettingsBase : ISettings
	{
		string DisplayName { get; }

		Image Image { get; }

		Type EditorType { get; }
	}
}
