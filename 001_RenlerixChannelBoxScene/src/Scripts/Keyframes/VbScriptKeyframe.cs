/*
 * A keyframe holding a file path in PropertyType.File, whose File property is tagged with the
 * ScriptFileFilter resource name.
 */
namespace Renlerix.ChannelBox.Scene.Scripts.Keyframes
{
    using Renlerix.ChannelBox.Scene.Keyframes;
    using Renlerix.ChannelBox.Scene.Properties;

    public class VbScriptKeyframe : Keyframe
    {
        [ResourceFileFilter("ScriptFileFilter")]
        public string File
        {
            get { return GetValue<string>(PropertyType.File); }
            set { SetValue(PropertyType.File, value); }
        }
    }
}
