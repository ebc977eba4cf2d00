/*
 * Base for control-panel objects. It reports the Control scene type and keeps one rectangle as the
 * object's placement. Location and Size read and write parts of that same rectangle, so Bounds,
 * Location and Size always agree. Only Bounds is serialized; the other two are derived views of
 * it.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Controls
{
    public abstract class ControlPanelObjectBase : SceneObjectBase, IControlPanelObject
    {
        protected Rectangle bounds;

        public ControlPanelObjectBase()
        {
            bounds = new Rectangle();
        }

        #region Properties

        public override SceneObjectType SceneObjectType
        {
            get { return SceneObjectType.Control; }
        }

        public abstract ControlPanelObjectType Type { get; }

        public Rectangle Bounds
        {
            get { return bounds; }
            set
            {
                bounds = value;
            }
        }

        [XmlIgnore]
        public Point Location
        {
            get { return bounds.Location; }
            // Because bounds is a field and not a property, assigning bounds.Location or
            // bounds.Size changes the stored rectangle in place instead of a copy.
            set { bounds.Location = value; }
        }

        [XmlIgnore]
        public Size Size
        {
            get { return bounds.Size; }
            set { bounds.Size = value; }
        }

        #endregion Properties
    }
}
