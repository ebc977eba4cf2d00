/*
 * A lyric graphic that keeps an ordered list of lyric sub-objects and presents it as a scene
 * object list. The constructor creates the list and forwards its add and remove notifications
 * through ObjectAdded and ObjectRemoved, so listeners subscribe on the lyric object. Enumeration,
 * counting, lookup, insertion and removal all delegate to SubObjects. Arguments that are not
 * LyricSubObjectBase are ignored or reported as absent. The file path goes through the shared
 * property store, while Transitions is an ordinary list field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Renlerix.ChannelBox.Scene.Actions;
using Renlerix.ChannelBox.Scene.Graphics.LyricSubObjects;
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure;
using MivaTro.Enterprise.Infrastructure.TimeCode;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Graphics
{
    public class LyricObject : DynamicObjectBase, ISceneObjectList
    {
        #region ISceneObject

        public override string Icon { get { return "lyric"; } }

        public override SceneObjectType SceneObjectType
        {
            get { return SceneObjectType.Graphic; }
        }

        public override IKeyframe CreateKeyframe()
        {
            // Keyframes for lyrics are plain Keyframe instances, not a lyric-specific subtype.
            return new Keyframe();
        }
        #endregion

        public LyricObject()
        {
            Transitions = new List<string>();

            // Passing this makes the lyric object the owner of the sub-object list.
            SubObjects = new SceneObjectList<LyricSubObjectBase>(this);
            // The setter is private and only this constructor assigns it, so these subscriptions
            // stay attached to the one list for the object's lifetime.
            SubObjects.ItemAdded += new Action<LyricSubObjectBase>(SubObjects_ItemAdded);
            SubObjects.ItemRemoved += new Action<LyricSubObjectBase>(SubObjects_ItemRemoved);
        }

        #region IPropertyList

        [ResourceFileFilter("LyricFileFilter")]
        public string File
        {
            get { return GetValue<string>(PropertyType.File); }
            set { SetValue(PropertyType.File, value); }
        }

        List<string> _transitions;
        public List<String> Transitions { get { return _transitions; } private set { _transitions = value; } }
        #endregion

        #region IAnimatableObject

        public override IAction CreateAction(string name)
        {
            return actions.New(name, false);
        }
        #endregion

        #region ISceneObjectList

        SceneObjectList<LyricSubObjectBase> _subObjects;

        [XmlElement]
        public SceneObjectList<LyricSubObjectBase> SubObjects { get { return _subObjects; } private set { _subObjects = value; } }

        public ISceneObject FindSubObject(string name)
        {
            // Searches only direct sub-objects through this object's own enumerator, not
            // ObjectsRecursive. Returns null when no name matches; with duplicate names the first
            // in list order wins.
            return this.FirstOrDefault(item => item.Name == name);
        }

        public event Action<ISceneObject> ObjectAdded;
        public event Action<ISceneObject> ObjectRemoved;

        private void SubObjects_ItemAdded(ISceneObject sceneObject)
        {
            // The event is null when nobody has subscribed, so it is checked before being raised.
            if (ObjectAdded != null)
            {
                ObjectAdded(sceneObject);
            }
        }

        private void SubObjects_ItemRemoved(ISceneObject sceneObject)
        {
            if (ObjectRemoved != null)
            {
                ObjectRemoved(sceneObject);
            }
        }

        public IEnumerator<ISceneObject> GetEnumerator()
        {
            // Cast adapts the typed list to the ISceneObject sequence that the interface requires.
            return SubObjects.Cast<ISceneObject>().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return SubObjects.GetEnumerator();
        }

        public IEnumerable<ISceneObject> ObjectsRecursive
        {
            // Unlike enumeration and FindSubObject, this includes nested objects as
            // SceneObjectList defines them.
            get { return SubObjects.ObjectsRecursive; }
        }

        public int Count
        {
            get { return SubObjects.Count; }
        }

        public int IndexOf(ISceneObject sceneObject)
        {
            // Null or an object of another type gives -1, the usual not-found result.
            if (sceneObject as LyricSubObjectBase != null)
            {
                return SubObjects.IndexOf(sceneObject as LyricSubObjectBase);
            }
            return -1;
        }

        public void Insert(int index, ISceneObject sceneObject)
        {
            if (sceneObject as LyricSubObjectBase != null)
            {
                // An object of another type is dropped silently, with no exception and no event.
                SubObjects.Insert(index, sceneObject as LyricSubObjectBase);
            }
        }

        public void Remove(ISceneObject sceneObject)
        {
            if (sceneObject as LyricSubObjectBase != null)
            {
                LyricSubObjectBase subObject = sceneObject as LyricSubObjectBase;
                // The Contains check means removing an object that is not in the list does
                // nothing.
                if (SubObjects.Contains(subObject))
                {
                    SubObjects.Remove(subObject);
                }
            }
        }

        #endregion
    }
}
