/*
 * A keyframe for image graphics that keeps its file path in the shared property store under
 * PropertyType.File. The path is tagged with the image file filter key that FilePickerObject
 * reads.
 */
using MivaTro.Enterprise.Infrastructure;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Graphics.Keyframes
{
    public class ImageKeyframe : GraphicsKeyframe
    {
        [ResourceFileFilter("ImageFileFilter")]
        public string File
        {
            get { return GetValue<string>(PropertyType.File); }
            set { SetValue(PropertyType.File, value); }
        }

        public ImageKeyframe() : base()
        {
        }
    }
}
