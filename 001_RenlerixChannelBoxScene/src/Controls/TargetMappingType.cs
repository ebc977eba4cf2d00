/*
 * Selects whether a mapping targets an object or a keyframe.
 */
namespace Renlerix.ChannelBox.Scene.Controls
{
    public enum TargetMappingType
    {
        Object,
        Keyframe
    }
}
