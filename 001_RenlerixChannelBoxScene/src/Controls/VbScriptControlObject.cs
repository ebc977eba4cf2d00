/*
 * Control-panel object of the VbScript type with the "vbscript" icon that stores only a file path;
 * unlike TextBoxObject it has no target binding.
 */
using System;

namespace Renlerix.ChannelBox.Scene.Controls
{
    public class VbScriptControlObject : ControlPanelObjectBase
    {
        #region Properties

        public override ControlPanelObjectType Type
        {
            get { return ControlPanelObjectType.VbScript; }
        }

        public override string Icon
        {
            get { return "vbscript"; }
        }

        public string File { get; set; }

        #endregion Properties
    }
}
