/*
 * Root of a scene document. It owns a Canvas and a ControlPanel, relays their added and removed
 * events through its own events, and enumerates the objects of both. The static constructor
 * records the running assembly's version as CurrentVersion, and each new scene stamps that value
 * into Version. Name lookups scan canvas objects before control-panel objects and return the first
 * match. When read from XML, an Id element is renamed to Name, and a Name element that follows an
 * Id is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Reflection;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Objects
{
    public class Scene : SceneObjectBase, ISceneObjectList, IXmlPropertyReader
    {
        #region Events

        public event Action<ISceneObject> ObjectAdded
        {
            add { objectAdded += value; }
            remove { objectAdded -= value; }
        }

        public event Action<ISceneObject> ObjectRemoved
        {
            add { objectRemoved += value; }
            remove { objectRemoved -= value; }
        }

        #endregion Events

        static Scene()
        {
            LastChangedVersion = new Version("4.6.84.24");

            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName name = assembly.GetName();

            // CurrentVersion has a public setter, so later code can replace it; each new scene
            // takes whatever value it holds at that moment.
            CurrentVersion = name.Version;
       }

        public Scene()
        {
            // Initialize creates and subscribes to both containers; UpdateVersion then stamps the
            // current version onto this scene.
            Initialize();
            UpdateVersion();
        }

        #region Properties

        public override string Icon
        {
            get { return "monitor_rgb"; }
        }

        public static Version LastChangedVersion { get; private set; }
        public static Version CurrentVersion { get; set; }

        public override SceneObjectType SceneObjectType
        {
            get { return SceneObjectType.Scene; }
        }

        public override string DefaultName
        {
            get { return Resources.SceneText; }
        }

        [XmlAttribute]
        public Version Version { get; set; }

        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        public string Description { get; set; }

        [XmlElement]
        public Canvas Canvas { get; private set; }

        [XmlElement]
        public ControlPanel ControlPanel { get; private set; }

        public IEnumerable<ISceneObject> AllObjects
        {
            get { return ObjectsRecursive; }
        }

        #endregion Properties

        #region Member variables

        /// <summary>
        /// Backing delegates for the public events; keeping them as fields lets the relay handlers
        /// check for null before raising.
        /// </summary>
        private Action<ISceneObject> objectAdded;

        private Action<ISceneObject> objectRemoved;

        #endregion Member variables

        private void Initialize()
        {
            // The inherited scene field points to the scene itself, so code that reads scene works
            // the same on the root as on any child.
            scene = this;

            Canvas = new Canvas(this);
            // Both containers feed the same two relay handlers, so one subscription on the Scene
            // covers canvas and control panel alike.
            Canvas.ObjectAdded += container_ObjectAdded;
            Canvas.ObjectRemoved += container_ObjectRemoved;

            ControlPanel = new ControlPanel(this);
            ControlPanel.ObjectAdded += container_ObjectAdded;
            ControlPanel.ObjectRemoved += container_ObjectRemoved;
        }

        public void UpdateVersion()
        {
            Version = CurrentVersion;
        }

        public ISceneObject FindSceneObject(string name)
        {
            // Matches by exact name in canvas-then-control-panel order and returns null when
            // nothing matches; with duplicate names the earlier object wins.
            return AllObjects.FirstOrDefault(item => item.Name == name);
        }

        public bool SceneObjectExists(string name)
        {
            return FindSceneObject(name) != null;
        }

        #region Events

        private void container_ObjectAdded(ISceneObject sceneObject)
        {
            // Raising with no subscribers would throw, hence the null check.
            if (objectAdded != null)
            {
                objectAdded(sceneObject);
            }
        }

        private void container_ObjectRemoved(ISceneObject sceneObject)
        {
            if (objectRemoved != null)
            {
                objectRemoved(sceneObject);
            }
        }

        #endregion Events

        #region ISceneObjectList Members

        public IEnumerator<ISceneObject> GetEnumerator()
        {
            return AllObjects.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return AllObjects.GetEnumerator();
        }

        public IEnumerable<ISceneObject> ObjectsRecursive
        {
            get
            {
                // Lazy iterator: nothing is read until enumeration starts, and canvas objects are
                // yielded before control-panel objects.
                foreach (ISceneObject sceneObject in Canvas.ObjectsRecursive)
                {
                    yield return sceneObject;
                }

                foreach (ISceneObject sceneObject in ControlPanel.ObjectsRecursive)
                {
                    yield return sceneObject;
                }
            }
        }

        Scene ISceneObjectList.Scene
        {
            get { return this; }
        }

        public int Count
        {
            // Sum of the two containers' own Count values.
            get { return Canvas.Count + ControlPanel.Count; }
        }

        public int IndexOf(ISceneObject sceneObject)
        {
            return -1;
        }

        public void Insert(int index, ISceneObject sceneObject)
        {
        }

        public void Remove(ISceneObject sceneObject)
        {
        }

        #endregion ISceneObjectList Members

        #region IXmlPropertyReader Members

        void IXmlPropertyReader.ReadProperties(XmlType type, XmlTypeNode node)
        {
            // Becomes true once an Id node is seen; it affects only Name nodes that come after it.
            bool isIdFound = false;

            foreach (XmlTypeNode childNode in node.ChildNodes)
            {
                switch (childNode.Name)
                {
                    case "Id":
                        // Renaming the node before ReadProperty makes the Id value be read as the
                        // scene's name.
                        childNode.Name = "Name";
                        isIdFound = true;
                        break;

                    case "Name":
                        // A Name node that comes before the Id is still read, and the renamed Id
                        // that follows is also read as Name.
                        if (isIdFound)
                        {
                            // Skips ReadProperty for this node, so the name taken from Id is not
                            // replaced.
                            continue;
                        }
                        break;
                }

                type.ReadProperty(node, childNode);
            }
        }

        #endregion
    }
}
