/*
 * Bit values marking a keyframe as default or reserved.
 */
namespace Renlerix.ChannelBox.Scene.Keyframes
{
    public enum KeyframeFlags
    {
        None = 0x00,
        Default = 0x01,
        Reserved = 0x02
    }
}
