/*
 * Coordinate space of a value; 3D template keyframes convert only Screen.
 */
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.ChannelBox.Scene.Properties
{
    public enum CoordinatesType
    {
        Screen,
        World
    }
}
