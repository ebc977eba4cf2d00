/*
 * Event a clip player keyframe can carry: none or play.
 */
namespace Renlerix.ChannelBox.Scene.Hardware.Efx
{
    public enum EfxClipPlayerEvent
    {
        None,
        Play
    }
}
