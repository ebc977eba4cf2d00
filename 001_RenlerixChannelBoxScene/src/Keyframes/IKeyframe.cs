using System;
using MivaTro.Enterprise.Infrastructure.TimeCode;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using Renlerix.ChannelBox.Scene.Actions;
using MivaTro.Enterprise.Infrastructure.Xml;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.ChannelBox.Scene.Keyframes
{
    /// <summary>
    /// Describes a Keyframe.
    /// </summary>
    public interface IKeyframe : IPropertyList
    {
        event Action<TimeCode> FrameChanged;
        event Action<string> NameChanged;
        event Action<PropertyType> PropertyAdded;
        event Action<PropertyType> PropertyChanged;
        event Action<PropertyType> PropertyRemoved;

        /// <summary>
        /// Gets or sets the name of the Keyframe.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the TimeCode value of the Keyframe.
        /// </summary>
        TimeCode Frame { get; set; }

        /// <summary>
        /// Gets or sets the duration of the Keyframe in frames.
        /// </summary>
        int FrameCount { get; set; }

        /// <summary>
        /// Gets or sets the interpolation style of the Keyframe.
        /// </summary>
        InterpolationType Interpolation { get; set; }

        /// <summary>
        /// Gets or sets the ease duration of the Keyframe in TimeCode.
        /// </summary>
        TimeCode EaseDuration { get; set; }

        /// <summary>
        /// Gets or sets the parent Action.
        /// </summary>
        IAction ParentAction { get; set; }

        /// <summary>
        /// Indicates whether or not this is a Default Keyframe.
        /// </summary>
        bool IsDefault { get; }

        /// <summary>
        /// Matches the Reserved bit of KeyframeFlags.
        /// </summary>
        bool IsReserved { get; }

        /// <summary>
        /// Removes a property at the specified PropertyType.
        /// </summary>
        /// <param name="property">The PropertyType to be removed.</param>
        void Remove(PropertyType property);
    }
}
