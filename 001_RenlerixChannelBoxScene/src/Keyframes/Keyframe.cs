/*
 * A keyframe holds a frame position, a name and a dictionary of values keyed by PropertyType, and
 * it reports changes through five events. Reading a value the keyframe does not store falls back
 * to the parent action's interpolated value at this frame, so most reads need ParentAction to be
 * set. Attaching the keyframe to a default action whose only keyframe it is turns it into the
 * default keyframe. For XML, reading handles the IsReserved flag itself, and writing emits
 * enum-named properties only when they are stored locally.
 */
using Renlerix.ChannelBox.Scene.Actions;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.TimeCode;
using MivaTro.Enterprise.Infrastructure.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Renlerix.ChannelBox.Scene.Keyframes
{
    public class Keyframe : IKeyframe, IPropertyTable, IXmlPropertyReader, IXmlPropertyWriter
    {
        #region Protected Variables
        protected string name;
        protected TimeCode frame;
        protected IAction parentAction;
        protected Dictionary<PropertyType, object> properties;
        #endregion Protected Variables

        #region Private Fields
        private Action<TimeCode> frameChanged;
        private Action<String> nameChanged;
        private Action<PropertyType> propertyAdded;
        private Action<PropertyType> propertyChanged;
        private Action<PropertyType> propertyRemoved;
        /// <summary>
        /// Shared by all keyframes and filled once by the static constructor; it maps each
        /// PropertyType member name to its value for use while writing XML.
        /// </summary>
        protected static Dictionary<string, PropertyType> propertyTypeTable;
        private bool isDefault;
        private bool isReserved;
        #endregion Private Fields

        #region Public Events
        public event Action<TimeCode> FrameChanged
        {
            add
            {
                frameChanged += value;
            }

            remove
            {
                frameChanged -= value;
            }
        }

        public event Action<String> NameChanged
        {
            add
            {
                nameChanged += value;
            }

            remove
            {
                nameChanged -= value;
            }
        }

        public event Action<PropertyType> PropertyAdded
        {
            add
            {
                propertyAdded += value;
            }

            remove
            {
                propertyAdded -= value;
            }
        }

        public event Action<PropertyType> PropertyChanged
        {
            add
            {
                propertyChanged += value;
            }

            remove
            {
                propertyChanged -= value;
            }
        }

        public event Action<PropertyType> PropertyRemoved
        {
            add
            {
                propertyRemoved += value;
            }

            remove
            {
                propertyRemoved -= value;
            }
        }
        #endregion Public Events

        #region Public Constructors
        public Keyframe()
        {
            name		= "";
            frame		= TimeCode.Zero;
            properties	= new Dictionary<PropertyType, object>();
        }

        public Keyframe(bool isReserved) : this()
        {
            IsReserved	= isReserved;
        }
        #endregion Public Constructors

        #region Public Properties
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                // The default text is reserved for the default keyframe, and any name the parent
                // action can already find is refused; both cases return silently with no event.
                // Without a parent only the default-text rule applies, and setting the same name
                // again still fires NameChanged with the previous name.
                if (value == Resources.DefaultText && !IsDefault)
                {
                    return;
                }
                else
                {
                    if (parentAction != null && parentAction.FindKeyframe(value) != null)
                    {
                        return;
                    }
                }				
                string prevName	= name;
                name = value;

                if (nameChanged != null)
                {
                    nameChanged(prevName);
                }
            }
        }

        public TimeCode Frame
        {
            get
            {
                return frame;
            }
            set
            {
                if (frame == value)
                {
                    return;
                }

                TimeCode prevFrame	= frame;	
                frame				= value;

                // The frame is updated in any case, but FrameChanged, carrying the previous frame,
                // fires only once the keyframe is attached to a parent action that contains it, so
                // a keyframe can be positioned before it is added without raising notifications.
                if (frameChanged != null && parentAction != null && parentAction.ContainsKeyframe(this))
                {
                    frameChanged(prevFrame);
                }
            }
        }

        [XmlIgnore]
        public int FrameCount
        {
            get
            {
                return frame.TotalFrames;
            }
            set
            {
                // Keeps the current frame rate: at 25 frames per second, setting 50 builds a
                // TimeCode of 50 frames at 25 and goes through Frame, so the equality and event
                // rules apply.
                Frame	= new TimeCode(value, frame.FrameRate);
            }
        }

        public InterpolationType Interpolation
        {
            get
            {
                return GetValue<InterpolationType>(PropertyType.Interpolation);
            }
            set
            {
                SetValue(PropertyType.Interpolation, value);
            }
        }

        public TimeCode EaseDuration
        {
            get
            {
                // Checked with Exists so an unset duration reads as TimeCode.Zero instead of being
                // interpolated from the parent action.
                if (Exists(PropertyType.EaseDuration))
                    return GetValue<TimeCode>(PropertyType.EaseDuration);
                else
                    return TimeCode.Zero;
            }
            set
            {
                SetValue(PropertyType.EaseDuration, value);
            }
        }

        [XmlIgnore]
        public IAction ParentAction
        {
            get
            {
                return parentAction;
            }

            set
            {
                // A null value throws on the next line. The default check looks at the action's
                // keyframe list, so this keyframe must already be its first and only entry when
                // this is set. The name and interpolation are then written straight to the fields,
                // bypassing the Name rules and raising no NameChanged, PropertyAdded or
                // PropertyChanged events.
                parentAction	= value;

                if (parentAction.IsDefault && parentAction.Keyframes.Count == 1 && parentAction.Keyframes.First() == this)
                {
                    IsDefault	= true;
                    name		= Resources.DefaultText;
                    properties[PropertyType.Interpolation] = InterpolationType.Linear;
                }
            }
        }

        public bool IsDefault
        {
            // Only the ParentAction setter sets this, and nothing in this class clears it.
            get => isDefault;

            private set => isDefault = value;
        }

        [XmlElement]
        [XmlIgnoreDefault]
        public bool IsReserved
        {
            get => isReserved;

            private set => isReserved = value;
        }

        public int Count
        {
            get
            {
                return properties.Count;
            }
        }

        public object this[PropertyType type]
        {
            get
            {
                // Reads only stored values and throws KeyNotFoundException for a missing type,
                // unlike GetValue, which interpolates; setting goes through SetValue.
                return properties[type];
            }

            set
            {
                SetValue(type, value);
            }
        }

        public IEnumerable<PropertyType> Types
        {
            get
            {
                return properties.Keys;
            }
        }

        public IEnumerable<KeyValuePair<PropertyType, object>> Properties
        {
            get
            {
                return properties;
            }
        }
        #endregion Public Properties

        #region Public Methods
        public bool Exists(PropertyType type)
        {
            return properties.ContainsKey(type);
        }

        public T GetValue<T>(PropertyType property)
        {
            // A stored value is cast directly, so a wrong T throws InvalidCastException; a missing
            // value is requested from ParentAction at this keyframe's frame, which throws if no
            // parent is set.
            if (properties.ContainsKey(property))
                return (T)properties[property];
            else return ParentAction.GetInterpolatedValue<T>(frame, property);
        }

        public virtual void SetValue(PropertyType type, object value)
        {
            // Checked before storing so that PropertyAdded fires only the first time a type is
            // stored, and always before PropertyChanged; overwriting a value raises only
            // PropertyChanged.
            bool isNewProperty = !Exists(type);

            properties[type] = value;

            if (isNewProperty && propertyAdded != null)
            {
                propertyAdded(type);
            }

            if (propertyChanged != null)
            {
                propertyChanged(type);
            }
        }

        public virtual void Remove(PropertyType type)
        {
            // Interpolation can never be removed. PropertyRemoved fires even when the type was not
            // stored.
            if (type == PropertyType.Interpolation)
                return;

            properties.Remove(type);

            if (propertyRemoved != null)
            {
                propertyRemoved(type);
            }
        }
        #endregion Public Methods

        #region Public Overridden Methods
        public override string ToString()
        {
            return name;
        }
        #endregion Public Overridden Methods

        #region IXmlPropertyReader implementation
        void IXmlPropertyReader.ReadProperties(XmlType type, XmlTypeNode node)
        {
            foreach (XmlTypeNode childNode in node.ChildNodes)
            {
                // The mere presence of an IsReserved element marks the keyframe reserved, whatever
                // the element contains.
                if (childNode.Name == "IsReserved")
                {
                    IsReserved	= true;
                }
                else
                {
                    type.ReadProperty(node, childNode);
                }
            }
        }
        #endregion IXmlPropertyReader implementation

        #region IXmlPropertyWriter implementation
        static Keyframe()
        {
            propertyTypeTable	= new Dictionary<string, PropertyType>();

            Type enumType		= typeof(PropertyType);
            FieldInfo[] fields	= enumType.GetFields();

            foreach (FieldInfo field in fields)
            {
                // GetFields on an enum also returns the instance field that holds the underlying
                // value, and that field's type is the underlying integer, so only the enum members
                // themselves pass this check.
                if (field.FieldType != enumType)
                {
                    continue;
                }

                PropertyType type			= (PropertyType)Enum.Parse(enumType, field.Name);
                propertyTypeTable[field.Name]= type;
            }
        }

        void IXmlPropertyWriter.WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> xmlProperties)
        {
            foreach (IXmlProperty xmlProperty in xmlProperties)
            {
                // Properties whose XML name matches a PropertyType member go through
                // WriteProperty; all others are written unconditionally.
                if (propertyTypeTable.ContainsKey(xmlProperty.Name))
                {
                    PropertyType propertyType	= propertyTypeTable[xmlProperty.Name];

                    WriteProperty(writer, xmlProperty, propertyType);
                }
                else
                {
                    xmlProperty.WriteProperty(writer, this);
                }
            }
        }

        protected virtual void WriteProperty(XmlTypeWriter writer, IXmlProperty xmlProperty, PropertyType propertyType)
        {
            // Skips types not stored on this keyframe, so values that would only be interpolated,
            // such as an unset EaseDuration if its XML name matches the member, are left out
            // instead of being written as interpolated results.
            if (properties.ContainsKey(propertyType))
            {
                xmlProperty.WriteProperty(writer, this);
            }
        }
        #endregion IXmlPropertyWriter implementation
    }
}
