/*
 * Maps a Color to and from the three 0–255 components of the base ColorSpace, in R, G, B order.
 * Setting a color drops its alpha.
 */
using System;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    /// <summary>
    /// Red, green and blue, 0 to 255 each.
    /// </summary>
    internal sealed class RgbColorSpace : ColorSpace
    {
        internal RgbColorSpace()
            : base(new ColorSpaceComponent("R", ComponentUnit.Value, 255),
                   new ColorSpaceComponent("G", ComponentUnit.Value, 255),
                   new ColorSpaceComponent("B", ComponentUnit.Value, 255))
        {
        }

        internal override Color Color
        {
            // The three-argument FromArgb builds an opaque color and throws ArgumentException if
            // any component is outside 0–255.
            get { return Color.FromArgb(components[0].Value, components[1].Value, components[2].Value); }
            set
            {
                components[0].Value = value.R;
                components[1].Value = value.G;
                components[2].Value = value.B;
            }
        }
    }
}
