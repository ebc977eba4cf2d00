/*
 * Defines the button kind of control panel object. It supplies a fixed icon key and type value,
 * plus a text string that can be freely set.
 */
using System;
using System.Linq;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Actions;
using MivaTro.Enterprise.Infrastructure.Xml;
using MivaTro.Enterprise.Infrastructure;

namespace Renlerix.ChannelBox.Scene.Controls
{
    /// <summary>
    ///  Implements a button object derived from ControlPanelObjectBase.
    ///  </summary>
    public class ButtonObject : ControlPanelObjectBase
    {
        #region GUI-only Methods and properties

        public override string Icon { get { return "button"; } }
        public override ControlPanelObjectType Type { get { return ControlPanelObjectType.Button; } }

        string _text;
        /// <summary>
        /// Plain backing-field property with no checks, so null or empty text is stored as given.
        /// </summary>
        public string Text { get { return _text; } set { _text = value; } }
        #endregion
    }
}
