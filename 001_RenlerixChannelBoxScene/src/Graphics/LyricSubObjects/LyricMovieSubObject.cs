/*
 * Lyric sub-object holding one movie file path, stored in the property table under
 * PropertyType.File; the constructor sets an empty path, so File starts as an empty string.
 */
using System.Drawing;
using System.IO;
using Renlerix.ChannelBox.Scene.Objects;
using MivaTro.Enterprise.Infrastructure.Attributes;
using Renlerix.ChannelBox.Scene.Properties;
using Renlerix.ChannelBox.Scene.Attributes;

namespace Renlerix.ChannelBox.Scene.Graphics.LyricSubObjects
{
    public class LyricMovieSubObject : LyricSubObjectBase
    {
        public LyricMovieSubObject()
        {
            File = "";
        }

        public override string Icon { get { return "film"; } }

        [ResourceFileFilter("MovieFileFilter")]
        public string File
        {
            get { return GetValue<string>(PropertyType.File); }
            set { SetValue(PropertyType.File, value); }
        }
    }
}
