/*
 * Control bound to a target property, reporting the TextBox control type and the "textbox" icon
 * key.
 */
using System;

namespace Renlerix.ChannelBox.Scene.Controls
{
    public class TextBoxObject : ControlPanelTargetObject
    {
        public override ControlPanelObjectType Type
        {
            get { return ControlPanelObjectType.TextBox; }
        }

        public override string Icon
        {
            get { return "textbox"; }
        }
    }
}
