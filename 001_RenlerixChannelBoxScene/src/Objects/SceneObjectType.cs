/*
 * Kinds of scene object reported by ISceneObject.SceneObjectType. Some members carry an image name
 * and a display description; Resources and Data carry only an image name, and the rest carry
 * neither attribute.
 */
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace Renlerix.ChannelBox.Scene.Objects
{
    /// <summary>
    /// Describes the ISceneObject type.
    /// </summary>
    public enum SceneObjectType
    {
        [ImageName("monitor_rgb"), Description("Scene")]
        Scene,

        Canvas,

        VideoMix,

        /// <summary>
        /// VideoLayer, VideoLayerContent and DveInput share the same image name and differ only by
        /// description.
        /// </summary>
        [ImageName("video_layer_blank"), Description("(Video Layers)")]
        VideoLayer,

        [ImageName("plasma_forbidden"), Description("Not In Mix")]
        UnmappedVideoLayers,

        [ImageName("video_layer_blank"), Description("(Content)")]
        VideoLayerContent,

        VideoInput,

        /// <summary>
        /// GraphicsLayer reports this member, and its Icon "graphics" matches the image name here.
        /// </summary>
        [ImageName("graphics"), Description("Graphics")]
        GraphicsLayer,

        ClipPlayer,

        Dve,

        [ImageName("video_layer_blank"), Description("(DVE Input)")]
        DveInput,

        Graphic,

        Group,

        [ImageName("blank"), Description("(Empty)")]
        GroupChild,

        Clip,

        LyricSubObject,

        [ImageName("folder"), Description("Legacy")]
        LegacyParent,

        Legacy,

        [ImageName("audio_mix"), Description("Audio Mix")]
        AudioMixParent,

        AudioMix,

        [ImageName("communication")]
        Resources,

        Resource,

        [ImageName("form_gray"), Description("Control Panel")]
        ControlPanel,

        Control,

        [ImageName("data")]
        Data
    }
}
