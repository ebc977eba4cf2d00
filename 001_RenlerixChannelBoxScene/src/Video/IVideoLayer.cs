/*
 * A video layer exposes a fill and a key, each typed by VideoLayerType.
 */
using Renlerix.ChannelBox.Scene.Objects;
using MivaTro.Enterprise.Infrastructure.Objects;

namespace Renlerix.ChannelBox.Scene.Video {
    public interface IVideoLayer : ISceneObject {
        TypeInstanceObject<VideoLayerType> Fill { get; }

        TypeInstanceObject<VideoLayerType> Key { get; }
    }
    /// <summary>
    /// Values are explicit and are not in declaration order, so a new member needs a number not
    /// already used; None is -1.
    /// </summary>
    public enum VideoLayerType {
        None = -1,
        VideoInput = 3,
        GraphicsFill = 1,
        GraphicsKey = 4,
        ClipFill = 0,
        ClipKey = 15,
        _2dDveFill = 16,
        _2dDveKey = 17,
        _3dDveFill = 2,
        _3dDveKey = 5
    }
}
