/*
 * Scene object of the Data type. Its file path is kept in the inherited property list under
 * PropertyType.File, and the image file filter is attached to that path for selection.
 */
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Data
{
    public class DataObject : SceneObjectBase
    {
        #region Properties

        public override SceneObjectType SceneObjectType
        {
            get { return SceneObjectType.Data; }
        }

        public override string Icon
        {
            get { return "data"; }
        }

        #endregion Properties

        [ResourceFileFilter("ImageFileFilter")]
        public string File
        {
            get { return GetValue<string>(PropertyType.File); }
            set { SetValue(PropertyType.File, value); }
        }
    }
}
