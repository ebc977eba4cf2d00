/*
 * Dynamic object for a VB script, classed as a Resource scene object with the "vbscript" icon. Its
 * CreateKeyframe override creates new keyframes as VbScriptKeyframe instances.
 */
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using Renlerix.ChannelBox.Scene.Scripts.Keyframes;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.ChannelBox.Scene.Scripts
{
    public class VbScriptObject : DynamicObjectBase
    {
        #region Properties

        public override SceneObjectType SceneObjectType
        {
            get { return SceneObjectType.Resource; }
        }

        public override string Icon
        {
            get { return "vbscript"; }
        }

        #endregion Properties

        public override IKeyframe CreateKeyframe()
        {
            return new VbScriptKeyframe();
        }
    }
}
