/*
 * Template kinds, with None as 0 and the rest auto-numbered 1 to 5.
 */
namespace Renlerix.Enterprise.Automation.Lyric.Devices.Templates
{
	public enum LyricTemplateType
	{
		None = 0,
		_2dTemplate,
		_3dTemplate,
		Image,
		Movie,
		Texture
	}
}
