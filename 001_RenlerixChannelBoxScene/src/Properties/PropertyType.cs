/*
 * Enumerations naming the editable properties of scene objects and the commands that a scrolling
 * text item accepts.
 */
using MivaTro.Enterprise.Infrastructure.Resources;
using System.ComponentModel;

namespace Renlerix.ChannelBox.Scene.Properties {
    /// <summary>
    /// Text conversion of these values goes through ResourceEnumConverter, as the TypeConverter
    /// attribute sets.
    /// </summary>
    [TypeConverter(typeof(ResourceEnumConverter))]
    public enum PropertyType {
        /// <summary>
        /// Values are implicit and count up from None = 0, so inserting or reordering a member
        /// renumbers every member after it.
        /// </summary>
        None,
        #region xyz, size, pos, scale,  rotation, pivot

        X,
        Y,
        Z,

        Location,

        Size,
        Bounds,
        Width,
        Height,

        Opacity,

        Position,
        XPosition,
        YPosition,
        ZPosition,

        Scale,
        XScale,
        YScale,
        ZScale,

        Rotation,
        XRotation,
        YRotation,
        ZRotation,

        Origin,
        XOrigin,
        YOrigin,
        ZOrigin,


        CoordinatesType,

        Interpolation,

        EaseDuration,



        #endregion

        Event,
        Continuous,

        Text,

        File,

        VideoFile,

        AudioFile,

        VideoLength,
        AudioLength,

        TrimIn,
        TrimOut,
        LoopIn,
        LoopOut,
    }

    /// <summary>
    /// This is also numbered implicitly, starting with None = 0.
    /// </summary>
    public enum ScrollingTextEvent {
        None,
        Restart,
        Start,
        Stop,
        Pause,
        Resume,
        Clear
    }
}
