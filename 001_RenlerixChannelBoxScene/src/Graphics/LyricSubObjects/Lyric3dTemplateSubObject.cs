/*
 * A lyric sub-object for a 3D template that shows the font icon. It keeps a Continuous flag and a
 * text string in the shared property store.
 */
using MivaTro.Enterprise.Infrastructure;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Graphics.LyricSubObjects
{
    public class Lyric3dTemplateSubObject : LyricSubObjectBase
    {
        #region Methods

        /// <summary>
        /// Both properties are written at construction, as false and an empty string, so each has
        /// an explicit value from the start.
        /// </summary>
        public Lyric3dTemplateSubObject()
        {
            Continuous = false;
            Text = "";
        }

        #endregion

        #region ISceneObject

        public override string Icon
        {
            get { return "font"; }
        }

        #endregion

        #region ChannelBox.Scene.Lyric3dTemplateSubObject

        public bool Continuous
        {
            get { return GetValue<bool>(PropertyType.Continuous); }
            set { SetValue(PropertyType.Continuous, value); }
        }

        public string Text
        {
            get { return GetValue<string>(PropertyType.Text); }
            set { SetValue(PropertyType.Text, value); }
        }
        #endregion

    }
}
