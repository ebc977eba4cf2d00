/*
 * Keyframe for movie graphics that keeps its own File value under PropertyType.File, offered with
 * the movie file filter.
 */
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Graphics.Keyframes
{
    public class MovieKeyframe : GraphicsKeyframe
    {
        public MovieKeyframe()
        {
        }

        #region Properties

        [ResourceFileFilter("MovieFileFilter")]
        public string File
        {
            get { return GetValue<string>(PropertyType.File); }
            set { SetValue(PropertyType.File, value); }
        }

        #endregion Properties
    }
}
