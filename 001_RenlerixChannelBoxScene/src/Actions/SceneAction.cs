/*
 * SceneAction holds a list of keyframes for one parent dynamic object and answers property queries
 * at a given frame. A default action keeps a fixed resource name, and each time ParentObject is
 * set it gets another keyframe from the parent. When XML is read, the first Keyframe node fills
 * that keyframe. Value lookups fall back from keyframes to the parent's default action or to the
 * parent itself. GetInterpolatedValue blends int or double values linearly between the nearest
 * keyframes around a frame. When XML is written, keyframes follow the ordinary properties as
 * Keyframe nodes.
 */
namespace Renlerix.ChannelBox.Scene.Actions
{
    using MivaTro.Enterprise.Infrastructure.TimeCode;
    using MivaTro.Enterprise.Infrastructure.Xml;
    using Keyframes;
    using Objects;
    using Properties;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    public class SceneAction : IAction, IXmlPropertyReader, IXmlPropertyWriter
    {
        #region Constructors

        public SceneAction()
        {
            // The list is given this action so that every keyframe added to it gets its
            // ParentAction set here.
            Keyframes = new KeyframeList(this);
        }

        public SceneAction(ActionFlags flags) : this()
        {
            // The action is default when the Default bit is set in flags, whatever other bits are
            // set.
            IsDefault = !((flags & ActionFlags.Default) == 0);

            if (IsDefault) {
                // The field is written directly because the Name setter ignores writes on default
                // actions.
                name = Resources.DefaultText;
            }

            IsNative = !((flags & ActionFlags.Native) == 0);
        }

        #endregion Constructors

        #region Public Properties

        [XmlIgnore]
        public IDynamicObject ParentObject
        {
            get { return parent; }
            set {
                parent = value;

                // Each assignment on a default action appends one more keyframe created by the new
                // parent. ReadProperties later expects Keyframes.First() to exist. A null value
                // throws here for a default action.
                if (IsDefault) {
                    IKeyframe keyframe = parent.CreateKeyframe();
                    Keyframes.Add(keyframe);
                }
            }
        }

        public string Name
        {
            get { return name; }
            set {
                // Default actions keep the resource name given in the constructor.
                if (!IsDefault) {
                    name = value;
                }
            }
        }

        [XmlIgnoreDefault]
        public bool Loop { get; set; }

        public bool IsDefault { get; private set; }

        public bool IsNative { get; private set; }

        [XmlIgnore]
        public IKeyframe SelectedKeyframe { get; set; }

        public KeyframeList Keyframes { get; private set; }

        #endregion Public Properties

        #region Public Events

        public event Action<IKeyframe> KeyframeAdded
        {
            add { this.Keyframes.ItemAdded += value; }
            remove { this.Keyframes.ItemAdded -= value; }
        }

        public event Action<IKeyframe> KeyframeRemoved
        {
            add { this.Keyframes.ItemRemoved += value; }
            remove { this.Keyframes.ItemRemoved -= value; }
        }

        #endregion Public Events

        #region Public Methods

        /// <summary>
        /// Counts up from 1 and returns the first formatted name that no keyframe uses. For
        /// example, with names for 1 and 3 taken, it tries 1 and then returns the name for 2, so
        /// gaps are filled first.
        /// </summary>
        public string GetNewName()
        {
            int index = 0;
            string name;

            do {
                index++;
                name = string.Format(Resources.KeyframePattern, index);
            } while (FindKeyframe(name) != null);

            return name;
        }

        public IKeyframe AddKeyframe(TimeCode frame)
        {
            IKeyframe keyframe = Keyframes.New(frame);
            keyframe.Name = GetNewName();
            return keyframe;
        }

        /// <summary>
        /// Searches in list order, not frame order. It uses the first keyframe holding the
        /// property, then the parent's own value, and otherwise default(T).
        /// </summary>
        public T GetFirstValue<T>(PropertyType property)
        {
            IKeyframe keyframe = this.Keyframes.FirstOrDefault(item => item.Exists(property));

            if (keyframe != null) {
                return keyframe.GetValue<T>(property);
            } else if (parent.Exists(property)) {
                return parent.GetValue<T>(property);
            }

            return default(T);
        }

        /// <summary>
        /// Finds the latest keyframe at or before the frame that holds the property, using
        /// ascending TotalFrames and taking the last one.
        /// </summary>
        public T GetPreviousValue<T>(TimeCode frame, PropertyType property)
        {
            // Takes the matching keyframe with the highest frame at or before the given frame.
            IKeyframe keyframe = this.Keyframes.Where(item => item.Frame <= frame && item.Exists(property)).OrderBy(item => item.Frame.TotalFrames).LastOrDefault();

            if (keyframe != null) {
                return keyframe.GetValue<T>(property);
            } if (!IsDefault) {
                return parent.Actions.Default.GetFirstValue<T>(property);
            } else if (parent.Exists(property)) {
                return parent.GetValue<T>(property);
            }

            return default(T);
        }

        /// <summary>
        /// Previous is the keyframe holding the property with the highest frame at or before the
        /// given frame, keeping the first one found on ties. Next is the keyframe with the lowest
        /// frame at or after it. A keyframe exactly on the frame is both, so its value comes back
        /// unchanged.
        /// </summary>
        public T GetInterpolatedValue<T>(TimeCode frame, PropertyType property)
        {
            TimeCode previousFrame = TimeCode.Zero;
            T previousValue;
            IKeyframe previous = null;

            foreach (IKeyframe keyframe in Keyframes) {
                if (!keyframe.Exists(property) || keyframe.Frame > frame) {
                    continue;
                }

                if (previous == null || keyframe.Frame > previous.Frame) {
                    previous = keyframe;
                }
            }

            // With no earlier keyframe, previousFrame stays Zero and the value comes from the
            // fallback chain in GetPreviousValue.
            if (previous == null) {
                previousValue = GetPreviousValue<T>(frame, property);
            } else {
                previousFrame = previous.Frame;
                previousValue = previous.GetValue<T>(property);
            }

            // With no later keyframe these defaults make next equal previous, so the result is
            // previousValue.
            TimeCode nextFrame = frame;
            T nextValue = previousValue;
            IKeyframe next = null;

            foreach (IKeyframe keyframe in Keyframes) {
                if (!keyframe.Exists(property) || keyframe.Frame < frame) {
                    continue;
                }

                if (next == null || keyframe.Frame < next.Frame) {
                    next = keyframe;
                }
            }

            if (next != null) {
                nextFrame = next.Frame;
                nextValue = next.GetValue<T>(property);
            }

            double factor = 0.0f;
            TimeCode difference = nextFrame - previousFrame;

            // The factor stays 0 when the span is zero or negative.
            if (difference > TimeCode.Zero) {
                factor = (double)(frame.TotalFrames - previousFrame.TotalFrames) / difference.TotalFrames;
            }

            // Example: previous int 0 at frame 10, next int 5 at frame 20, query at frame 15. The
            // factor is 0.5 and the result is 0 + (int)2.5 = 2, since the cast truncates. Types
            // other than int and double step to previousValue.
            if (previousValue is int) {
                int valueA = Convert.ToInt32(previousValue);
                int valueB = Convert.ToInt32(nextValue);
                return (T)(object)(valueA + (int)((valueB - valueA) * factor));
            } else if (previousValue is double) {
                double valueA = Convert.ToDouble(previousValue);
                double valueB = Convert.ToDouble(nextValue);
                return (T)(object)(valueA + (valueB - valueA) * factor);
            }

            return previousValue;
        }

        public bool ContainsKeyframe(IKeyframe keyframe)
        {
            return this.Keyframes.Contains(keyframe);
        }

        public IKeyframe FindKeyframe(string name)
        {
            return this.Keyframes.FirstOrDefault(item => item.Name == name);
        }

        /// <summary>
        /// Returns the latest keyframe strictly before the frame.
        /// </summary>
        public IKeyframe FindPreviousKeyframe(TimeCode frame)
        {
            IKeyframe previous = null;

            foreach (IKeyframe keyframe in Keyframes) {
                if (keyframe.Frame >= frame) {
                    continue;
                }

                // Using >= means that among keyframes sharing a frame, the last one in list order
                // wins.
                if (previous == null || keyframe.Frame >= previous.Frame) {
                    previous = keyframe;
                }
            }

            return previous;
        }

        /// <summary>
        /// Goes by list position, not by frame. The first item and an item not in the list both
        /// give null, because index &lt; 1 covers both 0 and -1.
        /// </summary>
        public IKeyframe FindPreviousKeyframeInList(IKeyframe keyframe)
        {
            int index = this.Keyframes.IndexOf(keyframe);

            if (index < 1) {
                return null;
            } else {
                return this.Keyframes[index - 1];
            }
        }

        /// <summary>
        /// Returns the earliest keyframe strictly after the frame. The strict &lt; keeps the first
        /// one in list order on ties.
        /// </summary>
        public IKeyframe FindNextKeyframe(TimeCode frame)
        {
            IKeyframe next = null;

            foreach (IKeyframe keyframe in Keyframes) {
                if (keyframe.Frame <= frame) {
                    continue;
                }

                if (next == null || keyframe.Frame < next.Frame) {
                    next = keyframe;
                }
            }

            return next;
        }

        public IKeyframe FindNextKeyframeInList(IKeyframe keyframe)
        {
            int index = this.Keyframes.IndexOf(keyframe);

            // The last item and an item not in the list both give null.
            if (index == -1 || index == this.Keyframes.Count - 1) {
                return null;
            } else {
                return this.Keyframes[index + 1];
            }
        }


        /// <summary>
        /// Returns the last keyframe in list order that sits exactly on the frame, or null.
        /// </summary>
        public IKeyframe FindLastKeyframe(TimeCode frame)
        {
            return this.Keyframes.LastOrDefault(item => item.Frame == frame);
        }

        #endregion Public Methods

        #region IXmlPropertyReader Members

        void IXmlPropertyReader.ReadProperties(XmlType type, XmlTypeNode node)
        {
            // Only a default action starts with keyframeRead false. Its first Keyframe node reuses
            // the keyframe added when ParentObject was set, so ParentObject must be assigned
            // before reading or First() throws.
            bool keyframeRead = !IsDefault;

            foreach (XmlTypeNode child in node.ChildNodes) {
                XmlType keyType = null;

                if (child.Name == KeyframeNodeName) {
                    IKeyframe keyframe = null;

                    if (!keyframeRead) {
                        keyframe = Keyframes.First();
                        keyframeRead = true;
                    } else {
                        // Each later Keyframe node gets a fresh keyframe built by the parent
                        // object.
                        keyframe = ParentObject.CreateKeyframe();
                    }

                    if (keyType == null) {
                        keyType = keyframe.GetType().GetXmlType();
                    }

                    // Keyframes reporting IsDefault are not added again.
                    if (!keyframe.IsDefault) {
                        this.Keyframes.Add(keyframe);
                    }

                    keyType.ReadProperties(child, keyframe);

                } else if (child.Name == "IsNative") {
                    IsNative = false;
                } else {
                    // Any other child node is handled by the action type's generic property
                    // reading.
                    type.ReadProperty(node, child);
                }
            }

        }

        #endregion IXmlPropertyReader Members

        #region IXmlPropertyWriter Members

        void IXmlPropertyWriter.WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> properties)
        {
            // Ordinary properties are written before the keyframes, so the Keyframe nodes come
            // last.
            foreach (IXmlProperty property in properties) {
                property.WriteProperty(writer, this);
            }

            XmlType keyXmlType = null;

            foreach (IKeyframe keyframe in this.Keyframes) {
                if (keyXmlType == null) {
                    // The XML type is taken from the first keyframe's runtime type and reused for
                    // every later keyframe.
                    keyXmlType = keyframe.GetType().GetXmlType();
                }

                writer.WriteObject(KeyframeNodeName, keyframe, keyXmlType);
            }
        }

        #endregion IXmlPropertyWriter Members

        #region Protected Fields
        /// <summary>
        /// The reader and the writer share this node name, so changing it changes the stored format
        /// in both directions.
        /// </summary>
        protected const string KeyframeNodeName = "Keyframe";

        #endregion Protected Fields

        private string name;
        private IDynamicObject parent;
    }
}
