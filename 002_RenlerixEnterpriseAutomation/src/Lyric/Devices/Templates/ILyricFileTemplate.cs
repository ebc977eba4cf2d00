/*
 * Template that also exposes a Filter string.
 */
namespace Renlerix.Enterprise.Automation.Lyric.Devices.Templates
{
	public interface ILyricFileTemplate : ILyricTemplate
	{
		string Filter { get; }
	}
}
