using System;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    /// <summary>
    /// Hue in degrees (0 to 359), saturation and brightness in percent.
    /// </summary>
    internal sealed class HsbColorSpace : ColorSpace
    {
        internal HsbColorSpace()
            : base(new ColorSpaceComponent("H", ComponentUnit.Degree, 359),
                   new ColorSpaceComponent("S", ComponentUnit.Percentage, 100),
                   new ColorSpaceComponent("B", ComponentUnit.Percentage, 100))
        {
        }

        internal override Color Color
        {
            get { return ToColor(new HSB(components[0].Value, components[1].Value, components[2].Value, 255)); }
            set
            {
                HSB hsb = ToHsb(value);
                components[0].Value = hsb.Hue;
                components[1].Value = hsb.Saturation;
                components[2].Value = hsb.Brightness;
            }
        }

        /// <summary>
        /// Brightness is the largest of R, G and B; saturation is how far the smallest lies below
        /// it. Pure red (255, 0, 0) is hue 0, saturation 100, brightness 100.
        /// </summary>
        internal static HSB ToHsb(Color color)
        {
            int max = Math.Max(color.R, Math.Max(color.G, color.B));
            int min = Math.Min(color.R, Math.Min(color.G, color.B));
            int saturation = max == 0 ? 0 : (int)Math.Round((max - min) * 100.0 / max);

            return new HSB((int)Math.Round(color.GetHue()) % 360, saturation, (int)Math.Round(max * 100.0 / 255), color.A);
        }

        /// <summary>
        /// The hue picks one of six 60 degree sectors; within it one channel is at the brightness,
        /// one at its lowest and one moves between them.
        /// </summary>
        internal static Color ToColor(HSB hsb)
        {
            double hue = (hsb.Hue % 360) / 60.0;
            double saturation = hsb.Saturation / 100.0;
            double value = hsb.Brightness / 100.0 * 255;
            int sector = (int)Math.Floor(hue);
            double fraction = hue - sector;

            int v = (int)Math.Round(value);
            int p = (int)Math.Round(value * (1 - saturation));
            int q = (int)Math.Round(value * (1 - saturation * fraction));
            int t = (int)Math.Round(value * (1 - saturation * (1 - fraction)));

            switch (sector)
            {
                case 0: return Color.FromArgb(hsb.Alpha, v, t, p);
                case 1: return Color.FromArgb(hsb.Alpha, q, v, p);
                case 2: return Color.FromArgb(hsb.Alpha, p, v, t);
                case 3: return Color.FromArgb(hsb.Alpha, p, q, v);
                case 4: return Color.FromArgb(hsb.Alpha, t, p, v);
                default: return Color.FromArgb(hsb.Alpha, v, p, q);
            }
        }
    }
}
