/*
 * Base for every object in a scene. It keeps a name, a parent list, the scene taken from that
 * parent, and a dictionary of values keyed by PropertyType. Changes to the name, the parent and
 * stored values are reported through three events, each raised only when it has handlers. The
 * IPropertyList members expose that dictionary. The indexer can only change values already
 * present, while SetValue adds or replaces them and raises PropertyChanged.
 */
using Renlerix.ChannelBox.Scene.Actions;
using Renlerix.ChannelBox.Scene.Attributes;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renlerix.ChannelBox.Scene.Objects
{
    [CanDelete]
    [CanRename]
    [CanCut]
    [CanCopy]
    public abstract class SceneObjectBase : ISceneObject, IPropertyList
    {
        protected string name;
        protected Dictionary<PropertyType, object> properties;
        protected Scene scene;
        protected ISceneObjectList parent;
        private Action nameChanged;
        private Action parentChanged;
        private Action<PropertyType> propertyChanged;

        #region Abstract
        public abstract string Icon { get; }
        public abstract SceneObjectType SceneObjectType { get; }
        #endregion Abstract

        #region Public Events
        public event Action NameChanged { add { nameChanged += value; } remove { nameChanged -= value; } }
        public event Action ParentChanged { add { parentChanged += value; } remove { parentChanged -= value; } }
        public event Action<PropertyType> PropertyChanged { add { propertyChanged += value; } remove { propertyChanged -= value; } }
        #endregion Public Events

        #region Public Properties
        public SceneObjectBase()
        {
            properties	= new Dictionary<PropertyType, object>();
        }

        public virtual string DefaultName
        {
            get { return "Object"; }
        }

        public virtual string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Equal names, including two nulls, are ignored, so NameChanged fires only on a
                // real change.
                if (name != value)
                {
                    name	= value;

                    if (nameChanged != null)
                    {
                        nameChanged();
                    }
                }
            }
        }

        [XmlIgnore]
        public Scene Scene
        {
            get
            {
                return scene;
            }
        }

        [XmlIgnore]
        public virtual ISceneObjectList Parent
        {
            get
            {
                return parent;
            }

            set
            {
                // scene is taken from the parent at assignment and is not refreshed later; a null
                // parent throws here, after parent has already been set to null.
                parent	= value;
                scene	= parent.Scene;

                if (parentChanged != null)
                {
                    parentChanged();
                }
            }
        }
        #endregion Public Properties

        #region Protected Methods
        protected void RaisePropertyChanged(PropertyType type)
        {
            // Lets subclasses report a change without storing anything through SetValue.
            if (propertyChanged != null)
            {
                propertyChanged(type);
            }
        }
        #endregion Protected Methods

        #region Public Methods
        public virtual void Initialize()
        {
        }
        #endregion Public Methods

        #region IPropertyList implementation
        object IPropertyList.this[PropertyType type]
        {
            get
            {
                return properties[type];
            }
            set
            {
                // Types not already stored are silently ignored, and no PropertyChanged is raised,
                // so new entries can only be added through SetValue.
                if (properties.ContainsKey(type))
                {
                    properties[type]	= value;
                }
            }
        }

        int IPropertyList.Count
        {
            get
            { 
                return properties.Count;
            }
        }

        IEnumerable<KeyValuePair<PropertyType, object>> IPropertyList.Properties
        {
            get
            {
                return properties;
            }
        }

        bool IPropertyList.Exists(PropertyType type)
        {
            return properties.ContainsKey(type);
        }

        public virtual T GetValue<T>(PropertyType type)
        {
            if (properties.ContainsKey(type))
            {
                return (T)properties[type];
            }

            // A missing type returns default(T), which is 0 for an int and null for a string; a
            // stored value of another type throws InvalidCastException on the cast.
            return default(T);
        }

        public virtual void SetValue(PropertyType type, object value)
        {
            // Always raises PropertyChanged, even when the stored value is unchanged.
            properties[type]	= value;

            if (propertyChanged != null)
            {
                propertyChanged(type);
            }
        }
        #endregion IPropertyList implementation
    }
}
