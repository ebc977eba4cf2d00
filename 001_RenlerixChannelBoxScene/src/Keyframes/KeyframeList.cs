/*
 * KeyframeList is a list of keyframes bound to one action, and every Add sets the keyframe's
 * ParentAction to that action. New builds a keyframe from the action's parent object when one is
 * set, or a plain Keyframe otherwise, then sets its frame and adds it.
 */
namespace Renlerix.ChannelBox.Scene.Keyframes
{
    using Actions;
    using MivaTro.Enterprise.Infrastructure.Objects;
    using MivaTro.Enterprise.Infrastructure.TimeCode;
    using System.Linq;

    public class KeyframeList : ListObject<IKeyframe>
    {
        public KeyframeList(IAction action)
        {
            this.action = action;
        }

        public IKeyframe New(TimeCode frame)
        {
            IKeyframe keyframe;

            if (action.ParentObject != null) {
                keyframe = action.ParentObject.CreateKeyframe();
            } else {
                keyframe = new Keyframe();
            }

            keyframe.Frame = frame;
            this.Add(keyframe);
            return keyframe;
        }

        public override void Add(IKeyframe keyframe)
        {
            // New goes through this override, so keyframes it creates are linked to the action as
            // well.
            base.Add(keyframe);
            keyframe.ParentAction = action;
        }

        public IKeyframe Find(string name)
        {
            return this.FirstOrDefault(item => item.Name == name);
        }

        protected IAction action;
    }
}
