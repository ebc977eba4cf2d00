/*
 * An editor contract holding the ISettings it shows and its visibility.
 */
namespace MivaTro.Enterprise.Infrastructure.Settings
{
	public interface ISettingsEditor
	{
		ISettings Settings { get; set; }
		bool Visible { get; set; }
	}
}
