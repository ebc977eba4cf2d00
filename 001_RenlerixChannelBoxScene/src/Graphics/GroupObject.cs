/*
 * Graphic object that holds child scene objects. It meets the list contract by forwarding every
 * call to its own SceneObjectList, and its added and removed events attach directly to that list's
 * ItemAdded and ItemRemoved. Initialize sizes the group to the canvas resolution and places its
 * default keyframe at the origin, so a new group covers the whole canvas. When written as XML, the
 * Objects property is held back: the group's other properties come first, then each action that
 * has keyframes, and the children come last.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Graphics
{
    public class GroupObject : GraphicObjectBase, ISceneObjectList, IXmlPropertyWriter
    {
        public GroupObject()
        {
            Objects = new SceneObjectList<ISceneObject>(this);
        }

        #region Properties

        public override string DefaultName
        {
            get { return Resources.GroupText; }
        }

        public override SceneObjectType SceneObjectType
        {
            get { return SceneObjectType.Group; }
        }

        public override string Icon
        {
            get { return "folder"; }
        }

        [XmlElement]
        public SceneObjectList<ISceneObject> Objects { get; private set; }

        #endregion Properties

        #region Events

        public event Action<ISceneObject> ObjectAdded
        {
            // There is no delegate field on the group; handlers live on the Objects list, so
            // replacing that list would detach them.
            add { Objects.ItemAdded += value; }
            remove { Objects.ItemAdded -= value; }
        }

        public event Action<ISceneObject> ObjectRemoved
        {
            add { Objects.ItemRemoved += value; }
            remove { Objects.ItemRemoved -= value; }
        }

        #endregion Events

        #region Methods

        public override void Initialize()
        {
            // Requires scene to be set, since the resolution comes from scene.Canvas.
            ResolutionObject resolution = scene.Canvas.Resolution;

            Size.Width = resolution.Width;
            Size.Height = resolution.Height;

            // With X and Y at 0 and the size equal to the resolution, for example 1920x1080, the
            // group spans the whole canvas.
            defaultKeyframe.SetValue(PropertyType.X, 0);
            defaultKeyframe.SetValue(PropertyType.Y, 0);
        }

        #endregion Methods

        #region ISceneObjectList Members

        public IEnumerator<ISceneObject> GetEnumerator()
        {
            return Objects.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Objects.GetEnumerator();
        }

        public IEnumerable<ISceneObject> ObjectsRecursive
        {
            get { return Objects.ObjectsRecursive; }
        }

        public int Count
        {
            get { return Objects.Count; }
        }

        public int IndexOf(ISceneObject sceneObject)
        {
            return Objects.IndexOf(sceneObject);
        }

        public void Insert(int index, ISceneObject sceneObject)
        {
            Objects.Insert(index, sceneObject);
        }

        public void Remove(ISceneObject sceneObject)
        {
            // Removing an object that is not in the group does nothing.
            if (Objects.Contains(sceneObject))
            {
                Objects.Remove(sceneObject);
            }
        }

        #endregion ISceneObjectList Members

        #region IXmlPropertyWriter Members

        void IXmlPropertyWriter.WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> properties)
        {
            IXmlProperty childProperty = null;

            foreach (IXmlProperty property in properties)
            {
                // The children are held back here so they can be written after the actions.
                if (property.Name == "Objects")
                {
                    childProperty = property;
                }
                else
                {
                    property.WriteProperty(writer, this);
                }
            }

            foreach (Actions.IAction action in actions)
            {
                // Actions with no keyframes are left out of the XML.
                if (action.Keyframes.Count > 0)
                {
                    writer.WriteObject(ActionNodeName, action, actionXmlType);
                }
            }

            // If the incoming properties had no Objects entry, no children are written.
            if (childProperty != null)
            {
                childProperty.WriteProperty(writer, this);
            }
        }

        #endregion
    }
}
