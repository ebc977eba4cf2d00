/*
 * Lyric sub-object that shows an image, with the "image" icon and a File path stored under
 * PropertyType.File.
 */
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Graphics.LyricSubObjects
{
    public class LyricImageSubObject : LyricSubObjectBase
    {
        public LyricImageSubObject()
        {
            // Gives File a value from construction, so reading it does not depend on an earlier
            // assignment.
            File = "";
        }

        #region Properties

        public override string Icon
        {
            get { return "image"; }
        }

        [ResourceFileFilter("ImageFileFilter")]
        public string File
        {
            get { return GetValue<string>(PropertyType.File); }
            set { SetValue(PropertyType.File, value); }
        }

        #endregion Properties
    }
}
