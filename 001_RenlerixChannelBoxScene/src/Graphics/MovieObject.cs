/*
 * Graphic object for a movie file. Setting File goes through the SetValue override, which stores
 * the path. If the file exists and QuickTimeObject opens it, the movie's width, height and length
 * are then copied onto the object. Initialize sizes the object to half the canvas resolution and
 * positions its default keyframe from the canvas and movie sizes.
 */
using Renlerix.ChannelBox.Scene.Graphics.Keyframes;
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.Xml;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Media;
using System.IO;

namespace Renlerix.ChannelBox.Scene.Graphics
{
    public class MovieObject : GraphicObjectBase
    {
        /// <summary>
        /// Kept in a plain field, not in the property list; it is filled from the movie when a file
        /// is opened.
        /// </summary>
        private int length;

        public MovieObject()
        {
            // An empty path fails File.Exists, so construction does no movie probing.
            File = "";
        }

        public override string DefaultName
        {
            get { return Resources.MovieText; }
        }

        public override string Icon
        {
            get { return "film"; }
        }

        #region Properties

        [ResourceFileFilter("MovieFileFilter")]
        public string File
        {
            get { return GetValue<string>(PropertyType.File); }
            set { SetValue(PropertyType.File, value); }
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        #endregion Properties

        public override IKeyframe CreateKeyframe()
        {
            return new MovieKeyframe();
        }

        public override void SetValue(PropertyType type, object value)
        {
            // The base stores the value first; only a File change does extra work afterwards.
            base.SetValue(type, value);

            switch (type)
            {
                case PropertyType.File:
                    string moviePath = value.ToString();
                    if (System.IO.File.Exists(moviePath))
                    {
                        // The QuickTime object is disposed when the block ends, whether or not the
                        // open succeeded.
                        using (QuickTimeObject quickTimeObject= new QuickTimeObject ())
                        {
                        if (quickTimeObject.OpenFile(moviePath))
                        {
                            // If the open fails, the previous width, height and length are kept.
                            Width = (int) quickTimeObject.Width;
                            Height = (int)quickTimeObject.Height;
                            Length = quickTimeObject.Length;
                        }
                    }
                }
                    break;
            }
        }

        public override void Initialize()
        {
            ResolutionObject resolution = scene.Canvas.Resolution;

            // For example, a 1920x1080 resolution gives a 960x540 movie.
            Size.Width = (int)(resolution.Width * 0.5);
            Size.Height = (int)(resolution.Height * 0.5);

            // X and Y come from GetCenterOffset on each canvas dimension with the movie's matching
            // dimension.
            int xLocation = resolution.Width.GetCenterOffset(Size.Width);
            int yLocation = resolution.Height.GetCenterOffset(Size.Height);

            defaultKeyframe.SetValue(PropertyType.X, xLocation);
            defaultKeyframe.SetValue(PropertyType.Y, yLocation);
        }
    }
}
