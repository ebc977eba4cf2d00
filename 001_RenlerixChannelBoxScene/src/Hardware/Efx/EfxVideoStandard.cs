/*
 * Video standards for the clip player hardware, each tagged with its frame rate and frame size in
 * pixels through attributes.
 */
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.TimeCode;

namespace Renlerix.ChannelBox.Scene.Hardware.Efx
{
    public enum EfxVideoStandard
    {
        /// <summary>
        /// Every member has an explicit number, so a stored or cast integer maps by that number,
        /// not by declaration order; changing a number changes what saved values mean.
        /// </summary>
        [FrameRate(29.97), Size(720, 486)]
        Ntsc = 525,

        [FrameRate(25.00), Size(720, 576)]
        Pal = 625,

        [FrameRate(23.98), Size(1280, 720)]
        _720p_23 = 323,

        [FrameRate(24), Size(1280, 720)]
        _720p_24 = 324,

        [FrameRate(25.00), Size(1280, 720)]
        _720p_25 = 325,

        [FrameRate(29.97), Size(1280, 720)]
        _720p_29_97 = 329,

        [FrameRate(30.00), Size(1280, 720)]
        _720p_30 = 330,

        [FrameRate(50.00), Size(1280, 720)]
        _720p_50 = 350,

        [FrameRate(59.94), Size(1280, 720)]
        _720p_59_94 = 359,

        [FrameRate(60.00), Size(1280, 720)]
        _720p_60 = 360,

        [FrameRate(23.98), Size(1920, 1080)]
        _1080psf_23 = 223,

        [FrameRate(24), Size(1920, 1080)]
        _1080psf_24 = 224,

        [FrameRate(25.00), Size(1920, 1080)]
        _1080psf_25 = 225,

        [FrameRate(29.97), Size(1920, 1080)]
        _1080psf_29_97 = 229,

        [FrameRate(30.00), Size(1920, 1080)]
        _1080psf_30 = 230,

        /// <summary>
        /// The 1080i members carry rates from 50 to 60, while the 1080psf members stop at 30; code
        /// reading FrameRate gets these values exactly as written.
        /// </summary>
        [FrameRate(50.00), Size(1920, 1080)]
        _1080i_50 = 150,

        [FrameRate(59.94), Size(1920, 1080)]
        _1080i_59_94 = 159,

        [FrameRate(60.00), Size(1920, 1080)]
        _1080i_60 = 160
    }
}
