/*
 * Interpolation styles a keyframe can use; ResourceEnumConverter handles converting each value to
 * and from text.
 */
using MivaTro.Enterprise.Infrastructure.Resources;
using System.ComponentModel;

namespace Renlerix.ChannelBox.Scene.Keyframes
{
    [TypeConverter(typeof(ResourceEnumConverter))]
    public enum InterpolationType
    {
        Linear,
        Spline,
        Jump,
        EaseIn,
        EaseOut,
        EaseInOut,
        EaseOutIn
    }
}
