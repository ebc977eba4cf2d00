using System;
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Objects
{
    /// <summary>
    /// Describes a Scene Object.
    /// </summary>
    public interface ISceneObject : IPropertyList
    {
        /// <summary>
        /// Occurs after the Name property is changed.
        /// </summary>
        event Action NameChanged;
        /// <summary>
        /// Occurs after the Parent property is changed.
        /// </summary>
        event Action ParentChanged;

        /// <summary>
        /// The base for generated names such as "DefaultName 1".
        /// </summary>
        string DefaultName { get; }
        /// <summary>
        /// Name of the image resource used for this object.
        /// </summary>
        string Icon { get; }

        /// <summary>
        /// Gets the SceneObjectType of the object.
        /// </summary>
        SceneObjectType SceneObjectType { get; }

        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets the parent Scene of the object.
        /// </summary>
        Scene Scene { get; }

        /// <summary>
        /// Gets the parent SceneObjectList of the object.
        /// </summary>
        ISceneObjectList Parent { get; set; }

        /// <summary>
        /// Initializes the objects default property values.
        /// </summary>
        void Initialize();
    }
}
