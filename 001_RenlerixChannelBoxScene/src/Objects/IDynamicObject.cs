using System;
using Renlerix.ChannelBox.Scene.Actions;
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Objects
{
    /// <summary>
    /// Describes a SceneObject that inherits IPropertyList and contains Actions.
    /// </summary>
    public interface IDynamicObject : ISceneObject, IPropertyList
    {
        /// <summary>
        /// Gets the list of Actions in the object.
        /// </summary>
        ActionList Actions { get; }
        /// <summary>
        /// Gets or sets the selected Action in the object's Actions list.
        /// </summary>
        IAction SelectedAction { get; set; }

        /// <summary>
        /// Creates a new Action with the specified name.
        /// </summary>
        /// <param name="actionName">The name of the Action to be created.</param>
        IAction CreateAction(string actionName);

        /// <summary>
        /// Deletes the Action with the specified name.
        /// </summary>
        void DeleteAction(string actionName);

        /// <summary>
        /// Finds the specified Action in the Actions list.
        /// </summary>
        IAction FindAction(string actionName);

        /// <summary>
        /// Makes a keyframe of the type that matches this object, for example a 3D template
        /// keyframe.
        /// </summary>
        IKeyframe CreateKeyframe();
    }
}
