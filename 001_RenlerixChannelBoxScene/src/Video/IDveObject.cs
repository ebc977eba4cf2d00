/*
 * A video layer that takes another video layer as its input.
 */
using System;
using Renlerix.ChannelBox.Scene.Objects;

namespace Renlerix.ChannelBox.Scene.Video {
    public interface IDveObject:IVideoLayer {
        IVideoLayer DveInput { get; set; }

        String DveInputText { get; }
    }
}
