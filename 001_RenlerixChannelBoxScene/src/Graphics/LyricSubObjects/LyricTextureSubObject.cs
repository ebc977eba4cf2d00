/*
 * A lyric sub-object that points at a texture file. The path is stored under PropertyType.File,
 * starts empty and shows the image icon.
 */
using MivaTro.Enterprise.Infrastructure;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Graphics.LyricSubObjects
{
    public class LyricTextureSubObject : LyricSubObjectBase
    {
        public LyricTextureSubObject()
        {
            File = "";
        }

        #region ISceneObject
        public override string Icon
        {
            get { return "image"; }
        }

        #endregion

        #region IPropertyList

        /// <summary>
        /// When a file picker targets this property, GetPropertyFileFilter finds this attribute by
        /// reflection and returns its GraphicFileFilter key.
        /// </summary>
        [ResourceFileFilter("GraphicFileFilter")]
        public string File
        {
            get { return GetValue<string>(PropertyType.File); }
            set { SetValue(PropertyType.File, value); }
        }

        #endregion
    }
}
