/*
 * Graphics layer: a group object that is also a video layer, named from a resource string.
 */
using Renlerix.ChannelBox.Scene.Objects;
using MivaTro.Enterprise.Infrastructure.Objects;
using Renlerix.ChannelBox.Scene.Graphics;

namespace Renlerix.ChannelBox.Scene.Video
{
    public class GraphicsLayer : GroupObject, IVideoLayer
    {
        public GraphicsLayer()
        {
            // Sets the name at construction so a later list insert has a name before naming is
            // checked.
            name = DefaultName;
        }

        public override SceneObjectType SceneObjectType { get { return SceneObjectType.GraphicsLayer; } }
        public override string Icon { get { return "graphics"; } }

        public override string DefaultName { get { return Properties.Resources.GraphicsText; } }

        /// <summary>
        /// Fill and Key each build a new instance on every read, both with index 0.
        /// </summary>
        public TypeInstanceObject<VideoLayerType> Fill { get { return new TypeInstanceObject<VideoLayerType>(VideoLayerType.GraphicsFill, 0); } }
        public TypeInstanceObject<VideoLayerType> Key { get { return new TypeInstanceObject<VideoLayerType>(VideoLayerType.GraphicsKey, 0); } }
    }
}
