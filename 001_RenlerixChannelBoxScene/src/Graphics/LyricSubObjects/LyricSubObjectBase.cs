/*
 * Base for lyric sub-objects. It reports the LyricSubObject scene type, carries a NodeName that
 * starts empty, and creates actions through the owned action list.
 */
using Renlerix.ChannelBox.Scene.Actions;
using Renlerix.ChannelBox.Scene.Graphics.LyricSubObjects;
using Renlerix.ChannelBox.Scene.Keyframes;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure;

namespace Renlerix.ChannelBox.Scene.Graphics.LyricSubObjects
{
	public abstract class LyricSubObjectBase : DynamicObjectBase
	{
		public LyricSubObjectBase()
		{
			NodeName = "";
		}

		public override SceneObjectType SceneObjectType
		{
			get { return SceneObjectType.LyricSubObject; }
		}

		public string NodeName { get; set; }

		public override IAction CreateAction(string name)
		{
			// Passing false creates the action with ActionFlags.None rather than Native.
			return actions.New(name, false);
		}

	}
}
