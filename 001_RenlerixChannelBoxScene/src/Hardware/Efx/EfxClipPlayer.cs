/*
 * A dynamic scene object that reports itself as a clip player with the clip_player icon, and whose
 * actions build their keyframes as EfxClipPlayerKeyframe instances through CreateKeyframe.
 */
namespace Renlerix.ChannelBox.Scene.Hardware.Efx
{
    using Keyframes;
    using Objects;

    public class EfxClipPlayer : DynamicObjectBase
    {
        #region Public Properties

        public override Objects.SceneObjectType SceneObjectType
        {
            get { return SceneObjectType.ClipPlayer; }
        }

        public override string Icon
        {
            get { return "clip_player"; }
        }

        #endregion Public Properties

        #region Public Methods

        public override IKeyframe CreateKeyframe()
        {
            return new EfxClipPlayerKeyframe();
        }

        #endregion Public Methods
    }
}
