/*
 * Node kinds with explicit values contiguous from 0 to 26. Reordering or renumbering members
 * changes the meaning of any stored or cast value.
 */
namespace Renlerix.Enterprise.Automation.Lyric.Devices.Nodes
{
	public enum LyricNodeType
	{
		ThreeDCharacter = 0,
		WavefrontObject = 1,
		ThreeDStudioObject = 2,
		ImageObject = 3,
		OrthographicCamera = 4,
		PerspectiveCamera = 5,
		GlobalLight = 6,
		DirectionalLight = 7,
		PositionalLight = 8,
		Spotlight = 9,
		TextWindow = 10,
		LoopObject = 11,
		PauseObject = 12,
		Clip = 13,
		VideoRegion = 14,
		ClockTimer = 15,
		AnimatedElement = 16,
		Mix = 17,
		Flipbook = 18,
		ITVEvent = 19,
		MultiFXObj = 20,
		SplineWindow = 21,
		SqueezeBackRegion = 22,
		ThreeDTemplate = 23,
		Custom = 24,
		ProxyBased = 25,
		Movie = 26
	}
}
