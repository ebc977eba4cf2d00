/*
 * Turns a Color either into a new bitmap of a given size filled with that color, which the caller
 * owns, or into a packed integer.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
	public static class ColorExtensions
	{
		public static Image DrawImage (this Color color, Size size)
		{
			Bitmap image = new Bitmap(size.Width, size.Height);
			SolidBrush brush = new SolidBrush(color);

			using (Graphics graphics = Graphics.FromImage(image))
			{
				graphics.FillRectangle (brush, 0, 0, size.Width, size.Height);
			}
			
			return image;
		}

		public static int ToInteger (this Color color)
		{
			// Red goes in the low byte, then green, then blue, and alpha is dropped: (1, 2, 3)
			// gives 0x030201.
			return color.R + (color.G << 8) + (color.B << 16);
		}
	}
}
