using System.Drawing;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Controls
{
    /// <summary>
    /// Describes a Control Panel Control.
    /// </summary>
    public interface IControlPanelObject : ISceneObject
    {
        /// <summary>
        /// Gets or sets the drawing location of the Control in a Control Panel.
        /// </summary>
        Point Location { get; set; }

        /// <summary>
        /// Gets or sets the drawing size of the Control in a Control Panel.
        /// </summary>
        Size Size { get; set; }

        /// <summary>
        /// Gets the type of the Control.
        /// </summary>
        ControlPanelObjectType Type { get; }
    }
}
