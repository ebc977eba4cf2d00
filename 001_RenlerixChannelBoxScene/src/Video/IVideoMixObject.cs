/*
 * A scene object holding a sequence of video layers that can be appended to, inserted into at a
 * given position, or removed from.
 */
using System;
using System.Collections.Generic;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Video {
    public interface IVideoMixObject :ISceneObject {
        IEnumerable<IVideoLayer> VideoLayers { get; }

        void AddVideoLayer(IVideoLayer videoLayer);

        void InsertVideoLayer(Int32 position, IVideoLayer videoLayer);

        void RemoveVideoLayer(IVideoLayer videoLayer);

        void UpdateVideoLayers();
    }
}
