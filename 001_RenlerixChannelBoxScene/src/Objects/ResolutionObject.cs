/*
 * Describes the output resolution and frame rate, and derives aspect ratios and canvas offsets
 * from the size. All derived fields are recomputed only in the Size setter, so every size change
 * must go through Size. The constructor does this with 1920x1080. A width of 720 counts as
 * standard definition with a fixed 4:3 output aspect, while every other width uses its own
 * width-to-height ratio.
 */
using MivaTro.Enterprise.Infrastructure;
using MivaTro.Enterprise.Infrastructure.TimeCode;

namespace Renlerix.ChannelBox.Scene.Objects
{
    public class ResolutionObject
    {
        #region Methods

        private const int standardDefinitionWidth = 720;
        private const float standardDefinitionAspectRatio = 1.3333334f;

        private const float canvasOffsetValue = 1.329F;

        private const float _3dTemplateCanvasOffsetValue = 1.323F;

        private System.Drawing.Size size;
        private float outputAspectRatio;
        private float canvasAspectRatio;
        private float canvasPixelAspect;
        private System.Drawing.SizeF canvasOffset;
        private System.Drawing.SizeF templateCanvasOffset;

        public ResolutionObject()
        {
            Size = new System.Drawing.Size(1920, 1080);
            FrameRate = FrameRate.Default;
        }
        #endregion

        #region Width
        public int Width
        {
            get { return size.Width; }
        }
        #endregion

        #region Height
        public int Height
        {
            get { return size.Height; }
        }
        #endregion

        #region Size
        public System.Drawing.Size Size
        {
            get { return size; }
            set
            {
                size = value;

                // The float cast avoids integer division. A zero height gives infinity or NaN
                // instead of an exception.
                canvasAspectRatio = (float)Size.Width / Size.Height;

                // Example: 720x576 gives a canvas ratio of 1.25 but an output ratio of 1.3333334,
                // so the pixel aspect is about 0.9375. 1920x1080 gives 1.7777778 for both and a
                // pixel aspect of 1.
                if (size.Width == standardDefinitionWidth)
                {
                    outputAspectRatio = standardDefinitionAspectRatio;
                }
                else
                {
                    outputAspectRatio = canvasAspectRatio;
                }

                canvasPixelAspect = canvasAspectRatio / outputAspectRatio;
                // Only the horizontal offset scales with the output aspect. For 1920x1080 the
                // canvas offset is about 2.363 by 1.329.
                canvasOffset = new System.Drawing.SizeF(canvasOffsetValue * outputAspectRatio, canvasOffsetValue);
                templateCanvasOffset = new System.Drawing.SizeF(_3dTemplateCanvasOffsetValue * outputAspectRatio, _3dTemplateCanvasOffsetValue);
            }
        }
        #endregion

        #region FrameRate
        FrameRate _frameRate;
        public FrameRate FrameRate { get { return _frameRate; } set { _frameRate = value; } }
        #endregion

        #region Aspect Ratio
        public float AspectRatio
        {
            // Returns the output aspect, which differs from width divided by height only for
            // 720-wide sizes.
            get { return outputAspectRatio; }
        }
        #endregion

        #region Designed Canvas Size
        public System.Drawing.SizeF CanvasOffset
        {
            get { return canvasOffset; }
        }
        #endregion

        #region Designed 3D Template Canvas Size
        public System.Drawing.SizeF _3dTemplateCanvasOffset
        {
            get { return templateCanvasOffset; }
        }
        #endregion
    }
}
