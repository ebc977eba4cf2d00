/*
 * Text keyframe for 3D templates that turns screen X and Y into positions spanning minus to plus
 * the resolution's canvas offset; world coordinates and parentless keyframes leave Position alone.
 */
using System;
using System.Drawing;
using Renlerix.ChannelBox.Scene.Properties;

namespace Renlerix.ChannelBox.Scene.Graphics.Keyframes
{
    public class _3dTemplateKeyframe : TextKeyframe
    {
        protected override void ConvertCoordinates(PropertyType type, object value)
        {
            GraphicObjectBase parent = ParentGraphic;

            if (parent == null) return;

            if (CoordinatesType == CoordinatesType.Screen)
            {
                var resolution = parent.Scene.Canvas.Resolution;

                SizeF canvasOffset = resolution._3dTemplateCanvasOffset;

                switch (type)
                {
                    case PropertyType.X:
                        double inputX = Convert.ToDouble(value);

                        // With width 1920 and offset width 8, input 1440 gives 16 * 0.75 - 8 = 4;
                        // input 0 gives -8.
                        Position.X = canvasOffset.Width * 2 * (inputX / resolution.Size.Width) - canvasOffset.Width;

                        break;
                    case PropertyType.Y:
                        double inputY = Convert.ToDouble(value);

                        // Y is flipped: input 0 gives +offset height, full height gives -offset
                        // height.
                        Position.Y = canvasOffset.Height - canvasOffset.Height * 2 * (inputY / resolution.Size.Height);

                        break;
                }
            }
        }
    }
}
