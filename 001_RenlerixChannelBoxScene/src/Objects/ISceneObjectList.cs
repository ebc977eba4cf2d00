using System;
using System.Linq;
using System.Collections.Generic;

namespace Renlerix.ChannelBox.Scene.Objects
{
    /// <summary>
    /// Describes a SceneObject that contains a list of ISceneObject's.
    /// </summary>
    public interface ISceneObjectList : ISceneObject, IEnumerable<ISceneObject>
    {
        /// <summary>
        /// Occurs after an ISceneObject is added to the list.
        /// </summary>
        event Action<ISceneObject> ObjectAdded;
        /// <summary>
        /// Ocurs after an ISceneObject is removed from the list.
        /// </summary>
        event Action<ISceneObject> ObjectRemoved;

        /// <summary>
        /// Gets the associated Scene.
        /// </summary> 
        new Scene Scene { get; }

        /// <summary>
        /// Gets a recursive list of ISceneObject's.
        /// </summary>
        IEnumerable<ISceneObject> ObjectsRecursive { get; }

        /// <summary>
        /// Gets the number of objects in the list.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Returns the index of the specified object in the list.
        /// </summary>
        /// <param name="sceneObject">The object to return the index of.</param>
        int IndexOf(ISceneObject sceneObject);

        /// <summary>
        /// Inserts an object into the list at the specified index.
        /// </summary>
        /// <param name="index">The index to insert the object into.</param>
        /// <param name="sceneObject">The object being inserted.</param>
        void Insert(int index, ISceneObject sceneObject);

        /// <summary>
        /// Removes a specific object from the list.
        /// </summary>
        /// <param name="sceneObject">The object being removed from the list.</param>
        void Remove(ISceneObject sceneObject);
    }
}
