using System;
using Renlerix.ChannelBox.Scene.Keyframes;
using MivaTro.Enterprise.Infrastructure.Xml;
using MivaTro.Enterprise.Infrastructure.TimeCode;
using Renlerix.ChannelBox.Scene.Properties;
using Renlerix.ChannelBox.Scene.Objects;

namespace Renlerix.ChannelBox.Scene.Actions
{
    /// <summary>
    /// Describes a Dynamic Object Action.
    /// </summary>
    public interface IAction
    {
        event Action<IKeyframe> KeyframeAdded;
        event Action<IKeyframe> KeyframeRemoved;

        /// <summary>
        /// Gets or sets the IDynamicObject that contains the Action.
        /// </summary>
        IDynamicObject ParentObject { get; set; }

        /// <summary>
        /// Gets or sets the name of the Action.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets whether or not to loop the Action.
        /// </summary>
        bool Loop { get; set; }

        /// <summary>
        /// Indicates whether or not this is the default Action. 
        /// </summary>
        bool IsDefault { get; }

        /// <summary>
        /// Indicates whether or not this is a native Action.
        /// </summary>
        bool IsNative { get; }

        /// <summary>
        /// Gets the list of keyframes inside the Action.
        /// </summary>
        KeyframeList Keyframes { get; }

        /// <summary>
        /// Gets or sets the selected Keyframe.
        /// </summary>
        IKeyframe SelectedKeyframe { get; set; }

        /// <summary>
        /// Creates a keyframe at the specified TimeCode.
        /// </summary>
        IKeyframe AddKeyframe(TimeCode frame);

        /// <summary>
        /// Typed lookups of a property across the keyframes of this action, by frame or by list
        /// position.
        /// </summary>
        T GetFirstValue<T>(PropertyType property);
        T GetPreviousValue<T>(TimeCode frame, PropertyType property);
        T GetInterpolatedValue<T>(TimeCode frame, PropertyType property);
        bool ContainsKeyframe(IKeyframe keyframe);
        IKeyframe FindKeyframe(string name);
        IKeyframe FindPreviousKeyframe(TimeCode frame);
        IKeyframe FindPreviousKeyframeInList(IKeyframe keyframe);
        IKeyframe FindNextKeyframe(TimeCode frame);
        IKeyframe FindNextKeyframeInList(IKeyframe keyframe);
        IKeyframe FindLastKeyframe(TimeCode frame);
        /// <summary>
        /// Returns a keyframe name that is not yet in use in this action.
        /// </summary>
        string GetNewName();
    }
}
