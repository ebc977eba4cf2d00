/*
 * Keyframe for a clip player that exposes file, length, trim, loop and event settings as typed
 * properties. Each one reads and writes the keyframe's inherited property table under its own
 * PropertyType, so a value set here is the same entry seen through the indexer or GetValue.
 */
using Renlerix.ChannelBox.Scene.Attributes;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Objects;
using Renlerix.ChannelBox.Scene.Keyframes;
using MivaTro.Enterprise.Infrastructure.TimeCode;

namespace Renlerix.ChannelBox.Scene.Hardware.Efx
{
    public class EfxClipPlayerKeyframe : Keyframe
    {
        /// <summary>
        /// The file filter resource differs per file: EfxClipFileFilter for video, WavFileFilter
        /// for audio.
        /// </summary>
        [ResourceFileFilter("EfxClipFileFilter")]
        public string VideoFile
        {
            get { return GetValue<string>(PropertyType.VideoFile); }
            set { SetValue(PropertyType.VideoFile, value); }
        }

        [ResourceFileFilter("WavFileFilter")]
        public string AudioFile
        {
            get { return GetValue<string>(PropertyType.AudioFile); }
            set { SetValue(PropertyType.AudioFile, value); }
        }

        public TimeCode VideoLength
        {
            get { return GetValue<TimeCode>(PropertyType.VideoLength); }
            set { SetValue(PropertyType.VideoLength, value); }
        }

        public TimeCode AudioLength
        {
            get { return GetValue<TimeCode>(PropertyType.AudioLength); }
            set { SetValue(PropertyType.AudioLength, value); }
        }

        /// <summary>
        /// These setters pass values straight to SetValue without comparing them, so nothing here
        /// keeps TrimIn before TrimOut or LoopIn before LoopOut.
        /// </summary>
        public TimeCode TrimIn
        {
            get { return GetValue<TimeCode>(PropertyType.TrimIn); }
            set { SetValue(PropertyType.TrimIn, value); }
        }

        public TimeCode TrimOut
        {
            get { return GetValue<TimeCode>(PropertyType.TrimOut); }
            set { SetValue(PropertyType.TrimOut, value); }
        }

        public TimeCode LoopIn
        {
            get { return GetValue<TimeCode>(PropertyType.LoopIn); }
            set { SetValue(PropertyType.LoopIn, value); }
        }

        public TimeCode LoopOut
        {
            get { return GetValue<TimeCode>(PropertyType.LoopOut); }
            set { SetValue(PropertyType.LoopOut, value); }
        }

        /// <summary>
        /// Stored as the EfxClipPlayerEvent enum, None or Play.
        /// </summary>
        public EfxClipPlayerEvent Event
        {
            get { return GetValue<EfxClipPlayerEvent>(PropertyType.Event); }
            set { SetValue(PropertyType.Event, value); }
        }
    }
}
