// Stand-in for the QuickTime movie object that MovieObject opens (outside code that can't be had here).
// It reads a movie's width, height and length through the TagLibSharp package; Length is the duration
// in milliseconds.
using System;

namespace Renlerix.ChannelBox.Scene.Graphics
{
    public class QuickTimeObject : IDisposable
    {
        public int Width { get; private set; }

        public int Height { get; private set; }

        public int Length { get; private set; }

        public bool OpenFile(string path)
        {
            try
            {
                using (var file = TagLib.File.Create(path))
                {
                    Width = file.Properties.VideoWidth;
                    Height = file.Properties.VideoHeight;
                    Length = (int) file.Properties.Duration.TotalMilliseconds;
                    return (file.Properties.MediaTypes & TagLib.MediaTypes.Video) != 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
        }
    }
}
