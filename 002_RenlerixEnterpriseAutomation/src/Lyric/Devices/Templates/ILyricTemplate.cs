/*
 * Read-only description of a template: name, image, type, value and two display flags.
 */
using System.Drawing;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Templates
{
	public interface ILyricTemplate
	{
		string DisplayName { get; }
		bool IIUpdate { get; }
		Image Image { get; }
		bool ShowInAltT { get; }
		LyricTemplateType Type { get; }
		string Value { get; }
	}
}
