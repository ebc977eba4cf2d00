/*
 * Binds a control to a target scene object. Under Object mapping the control works on the object's
 * own property list. Under other mappings it works on a keyframe inside one of the object's
 * actions. Target picks between the two according to mappingType. The name properties rebuild the
 * links from plain strings, and each lookup depends on the previous one, so they must be set in
 * order: TargetName, then ActionName, then KeyframeName.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Renlerix.ChannelBox.Scene.Actions;
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Controls
{
    public abstract class ControlPanelTargetObject : ControlPanelObjectBase
    {
        #region Member variables

        protected ISceneObject target;

        protected PropertyType property;

        protected TargetMappingType mappingType;

        /// <summary>
        /// Action that contains the chosen keyframe; the Keyframe setter sets it to that keyframe's
        /// ParentAction.
        /// </summary>
        protected IAction action;

        protected IKeyframe keyframe;

        #endregion Member variables

        protected ControlPanelTargetObject()
        {
        }

        #region Properties

        public string TargetName
        {
            get
            {
                if (target != null)
                {
                    return target.Name;
                }
                return null;
            }
            // Looks the name up through the scene's canvas, so Scene must already be set. Going
            // through TargetSceneObject means the mapping fallback below also applies.
            set { TargetSceneObject = this.Scene.Canvas.FindSceneObject(value); }
        }

        [XmlIgnore]
        public virtual ISceneObject TargetSceneObject
        {
            get { return target; }
            set
            {
                target = value;
                // An object that is not an IDynamicObject, including a null target, has no actions
                // and so no keyframes. Keyframe mapping is then impossible, so it drops back to
                // Object.
                if (TargetDynamicObject == null && mappingType == TargetMappingType.Keyframe)
                {
                    mappingType = TargetMappingType.Object;
                }
            }
        }

        protected IDynamicObject TargetDynamicObject
        {
            get
            {
                // Yields null for a null target or one that has no actions, which the other
                // members treat as "no keyframes available".
                if (target is IDynamicObject)
                {
                    return target as IDynamicObject;
                }
                return null;
            }
        }

        [XmlIgnoreDefault]
        public TargetMappingType MappingType
        {
            get { return mappingType; }
            set
            {
                mappingType = value;
                // Moves to the first keyframe of the default action, and so to that action, only
                // when no keyframe was chosen yet; a chosen keyframe is kept.
                if (mappingType == TargetMappingType.Keyframe && keyframe == null && TargetDynamicObject != null)
                {
                    IAction defaultAction = TargetDynamicObject.Actions.Default;
                    // If the default action has no keyframes, FirstOrDefault yields null and the
                    // Keyframe setter takes its null branch.
                    Keyframe = defaultAction.Keyframes.FirstOrDefault();
                }
            }
        }

        public string ActionName
        {
            get
            {
                if (action != null)
                {
                    return action.Name;
                }
                return null;
            }
            set
            {
                // When the target is not dynamic, the name is ignored and action keeps its
                // previous value.
                if (TargetDynamicObject != null)
                {
                    action = TargetDynamicObject.Actions.Find(value);
                }
            }
        }

        public string KeyframeName
        {
            get
            {
                if (keyframe != null)
                {
                    return keyframe.Name;
                }
                return null;
            }
            set
            {
                // The name is searched only within the current action, so ActionName must be
                // resolved first; with no action the name is ignored.
                if (action != null)
                {
                    keyframe = action.Keyframes.Find(value);
                }
            }
        }

        [XmlIgnore]
        public virtual IKeyframe Keyframe
        {
            get
            {
                return keyframe;
            }
            set
            {
                keyframe = value;

                if (keyframe == null)
                {
                    // Passes an empty name through the KeyframeName setter. When an action is set,
                    // that setter looks the name up in the action and stores the result in
                    // keyframe.
                    KeyframeName = "";
                }
                else
                {
                    // Setting action first makes the KeyframeName lookup that follows search the
                    // keyframe's own action.
                    action = keyframe.ParentAction;
                    KeyframeName = keyframe.Name;
                }
            }
        }

        public PropertyType Property
        {
            get { return property; }
            set { property = value; }
        }

        public IPropertyList Target
        {
            get
            {
                // Any mapping other than Object returns Keyframe, which can be null when no
                // keyframe has been chosen.
                if (mappingType == TargetMappingType.Object)
                {
                    return TargetSceneObject;
                }
                else
                {
                    return Keyframe;
                }
            }
        }

        #endregion Properties
    }
}
