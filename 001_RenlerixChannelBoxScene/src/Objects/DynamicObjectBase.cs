/*
 * Gives a scene object a list of actions, each holding keyframes. It keeps a reference to the
 * first keyframe of the default action so subclasses can write starting values into it. Actions
 * are created, found and deleted by name through the ActionList. In XML, actions are written after
 * the ordinary properties as Action elements. On reading, the first Action element fills the
 * existing default action and any later ones become new actions.
 */
using Renlerix.ChannelBox.Scene.Actions;
using Renlerix.ChannelBox.Scene.Keyframes;
using MivaTro.Enterprise.Infrastructure.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Renlerix.ChannelBox.Scene.Objects
{
    public abstract class DynamicObjectBase : SceneObjectBase, IDynamicObject, IXmlPropertyReader, IXmlPropertyWriter
    {
        #region Protected Fields
        protected const string ActionNodeName = "Action";

        protected ActionList actions;
        protected IKeyframe defaultKeyframe;
        protected IAction selectedAction;
        /// <summary>
        /// Resolved once for SceneAction and used to read and write every Action element.
        /// </summary>
        protected static XmlType actionXmlType;
        #endregion Protected Fields

        #region Static Constructor
        static DynamicObjectBase()
        {
            actionXmlType = XmlExtensions.GetXmlType(typeof(SceneAction));
        }
        #endregion Static Constructor

        #region Public Constructors
        public DynamicObjectBase()
        {
            actions = new ActionList(this);
            // First throws on an empty sequence, so this relies on the new list's default action
            // already holding a keyframe; TextObjectBase.Initialize later writes X and Y into this
            // cached keyframe.
            defaultKeyframe = actions.Default.Keyframes.First();
        }
        #endregion Public Constructors

        #region Public Properties
        public ActionList Actions
        {
            get
            {
                return actions;
            }
        }

        [XmlIgnore]
        public IAction SelectedAction
        {
            get
            {
                return selectedAction;
            }

            set
            {
                selectedAction = value;
            }
        }
        #endregion Public Properties

        #region Public Methods
        public virtual IKeyframe CreateKeyframe()
        {
            return new Keyframe();
        }

        public virtual IAction CreateAction(string name)
        {
            return actions.New(name);
        }

        public void DeleteAction(string actionName)
        {
            // An unknown name is ignored.
            IAction action = actions.Find(actionName);

            if (action != null)
            {
                actions.Remove(action);
            }
        }

        public IAction FindAction(string actionName)
        {
            return actions.Find(actionName);
        }
        #endregion Public Methods

        #region IXmlPropertyReader implementation
        void IXmlPropertyReader.ReadProperties(XmlType type, XmlTypeNode node)
        {
            bool containsDefaultAction = false;

            foreach (XmlTypeNode childNode in node.ChildNodes)
            {
                if (childNode.Name == ActionNodeName)
                {
                    IAction action = null;
                    // The first Action element is always read into actions.Default, whatever it
                    // contains; each later element creates a new action owned by this object.
                    if (!containsDefaultAction)
                    {
                        action = actions.Default;
                        containsDefaultAction = true;
                    }
                    else
                    {
                        action = new SceneAction() { ParentObject = this };
                    }
                    actionXmlType.ReadProperties(childNode, action);
                    // A later action that reads back as default is not added to the list.
                    if (!action.IsDefault)
                    {
                        actions.Add(action);
                    }
                }
                else
                {
                    type.ReadProperty(node, childNode);
                }
            }
        }
        #endregion IXmlPropertyReader implementation


        #region IXmlPropertyWriter implementation
        void IXmlPropertyWriter.WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> properties)
        {
            foreach (IXmlProperty property in properties)
            {
                property.WriteProperty(writer, this);
            }
            foreach (IAction action in actions)
            {
                // Actions without keyframes are not saved, so they are gone after a reload; if the
                // default action is empty, the first saved action is read into the default on
                // loading.
                if(action.Keyframes.Count > 0)
                {
                    writer.WriteObject(ActionNodeName, action, actionXmlType);
                }
            }
        }
        #endregion IXmlPropertyWriter implementation
    }
}
