using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Localization;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
    /// <summary>
    /// Defines a class that adds extensions to the <see cref="Graphics"/> class.
    /// </summary>
    public static class GraphicsExtensions
    {
        /// <summary>
        /// Captured once when the type initializes, so later changes to the system message box font
        /// do not reach the overloads that use it.
        /// </summary>
        private static Font defaultFont;

        /// <summary>
        /// Dpi is measured once for the primary screen, so later DPI changes or other monitors are
        /// not reflected.
        /// </summary>
        static GraphicsExtensions()
        {
            defaultFont = SystemFonts.MessageBoxFont;
            // A Graphics from a null window handle reads the screen. It is disposed as soon as the
            // two DPI values are read.
            using (var screen = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Averages the horizontal and vertical DPI and divides by 96, giving a scale
                // factor rather than a raw DPI. For example, 96 by 96 gives 1.0, 144 by 144 gives
                // 1.5 and 120 by 120 gives 1.25.
                Dpi = (screen.DpiX + screen.DpiY) / 192f;
            }
        }

        /// <summary>
        /// Gets the Dots-Per-Inch of the primary screen.
        /// </summary>
        public static double Dpi { get; private set; }

        /// <summary>
        /// Scales a 96-DPI pixel value to the screen. Math.Round rounds halves to even: 10 at 1.25
        /// is 12.5, which gives 12, while 10 at 1.5 gives 15.
        /// </summary>
        public static int MultiplyDpi(this int value)
        {
            return (int)Math.Round(value * Dpi);
        }

        /// <summary>
        /// Rounds the DPI divided value to the nearest integer. 
        /// </summary>
        /// <param name="value">The value.</param>
        public static int DivideDpi(this int value)
        {
            // Converts a screen pixel value back to 96-DPI units. For example, 15 at 1.5 gives 10.
            // Because both directions round, MultiplyDpi followed by DivideDpi does not always
            // return the starting value.
            return (int)Math.Round(value / Dpi);
        }

        /// <summary>
        /// Draws the specified string using the default message box font, anchored at the specified <see cref="Point"/>, using the specified <see cref="Color"/> for 
        /// the foreground color and the specified <see cref="Color"/> for the background color of the text.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="point">The top-left location of the string to draw.</param>
        /// <param name="foreColor">A <see cref="Color"/> that represents the foreground color of the text.</param>
        /// <param name="backColor">A <see cref="Color"/> that represents the background color of the text.</param>
        public static void DrawText(this Graphics graphics, string text, Point point, Color foreColor, Color backColor)
        {
            // TextFormatFlags.Default gives top-left text with no ellipsis. This overload and the
            // next three do not consult AssemblyLocalization.IsRightToLeft, so they never
            // right-align for right-to-left cultures.
            TextRenderer.DrawText(graphics, text, defaultFont, point, foreColor, backColor, TextFormatFlags.Default);
        }

        /// <summary>
        /// Draws the specified text in the specified rectangle with the default message box font and a <see cref="Color"/> object for the foreground color and a 
        /// <see cref="Color"/> object for the background color.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="bounds">The rectangle to contain the text.</param>
        /// <param name="foreColor">A <see cref="Color"/> object that represents the foreground color of the text.</param>
        /// <param name="backColor">A <see cref="Color"/> object that represents the background color of the text.</param>
        public static void DrawText(this Graphics graphics, string text, Rectangle bounds, Color foreColor, Color backColor)
        {
            TextRenderer.DrawText(graphics, text, defaultFont, bounds, foreColor, backColor, TextFormatFlags.Default);
        }

        /// <summary>
        /// Draws the specified string with the specified character format at the location specified by a <see cref="Point"/> structure, with the specified <see cref="Color"/> 
        /// structure for the foreground color and the specified <see cref="Color"/> structure for the background color. 
        /// </summary>
        /// <param name="graphics">The <see cref="Graphics"/> object representing the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="font">The <see cref="Font"/> object to apply to the text.</param>
        /// <param name="point">The top-left location of the drawn text.</param>
        /// <param name="foreColor">A <see cref="Color"/> object that represents the foreground color of the text.</param>
        /// <param name="backColor">A <see cref="Color"/> object that represents the background color of the text.</param>
        public static void DrawText(this Graphics graphics, string text, Font font, Point point, Color foreColor, Color backColor)
        {
            TextRenderer.DrawText(graphics, text, font, point, foreColor, backColor, TextFormatFlags.Default);
        }

        /// <summary>
        /// Draws the specified string with the specified character format in the specified rectangle with the specified <see cref="Color"/> structure for the foreground color and 
        /// the specified <see cref="Color"/> structure for the background color.
        /// </summary>
        /// <param name="graphics">The <see cref="Graphics"/> object representing the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="font">The <see cref="Font"/> object to apply to the text.</param>
        /// <param name="bounds">The rectangle to contain the text.</param>
        /// <param name="foreColor">A <see cref="Color"/> object that represents the foreground color of the text.</param>
        /// <param name="backColor">A <see cref="Color"/> object that represents the background color of the text.</param>
        public static void DrawText(this Graphics graphics, string text, Font font, Rectangle bounds, Color foreColor, Color backColor)
        {
            TextRenderer.DrawText(graphics, text, font, bounds, foreColor, backColor, TextFormatFlags.Default);
        }

        /// <summary>
        /// Draws the specified text in the specified bounds and at the specified X coordinate with the default message box font and a <see cref="Color"/> object for the foreground color 
        /// and a <see cref="Color"/> object for the background color.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="bounds">The area in which to draw the text.</param>
        /// <param name="x">The horizontal offset to start drawing the text.</param>
        /// <param name="foreColor">A <see cref="Color"/> object that represents the foreground color to use when drawing.</param>
        /// <param name="backColor">A <see cref="Color"/> object that represents the background color to use when drawing the text.</param>
        public static void DrawText(this Graphics graphics, string text, Rectangle bounds, int x, Color foreColor, Color backColor)
        {
            // Uses the font captured in the static constructor.
            DrawText(graphics, text, defaultFont, bounds, x, foreColor, backColor);
        }

        /// <summary>
        /// Draws the specified text into the specified rectangle, using the specified <see cref="Font"/>, the specified foreground color and background color, and the 
        /// default formatting flags.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="font">The <see cref="Font"/> object to apply to the text.</param>
        /// <param name="bounds">The <see cref="Rectangle"/> object that represents the size and location of the area in which to draw.</param>
        /// <param name="x">The horizontal offset to start drawing the text.</param>
        /// <param name="foreColor">A <see cref="Color"/> object that represents the foreground color to use when drawing.</param>
        /// <param name="backColor">A <see cref="Color"/> object that represents the background color to use when drawing the text.</param>
        public static void DrawText(this Graphics graphics, string text, Font font, Rectangle bounds, int x, Color foreColor, Color backColor)
        {
            // Centers the text vertically and trims it with an ellipsis at a word boundary when it
            // does not fit in the remaining width.
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis;
            DrawText(graphics, text, font, bounds, x, foreColor, backColor, flags);
        }

        /// <summary>
        /// Draws the specified text into the specified rectangle, using the specified <see cref="Font"/>, the specified foreground color and background color, and the 
        /// default formatting flags.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="font">The <see cref="Font"/> object to apply to the text.</param>
        /// <param name="bounds">The <see cref="Rectangle"/> object that represents the size and location of the area in which to draw.</param>
        /// <param name="x">The horizontal offset to start drawing the text.</param>
        /// <param name="foreColor">A <see cref="Color"/> object that represents the foreground color to use when drawing.</param>
        /// <param name="backColor">A <see cref="Color"/> object that represents the background color to use when drawing the text.</param>
        public static void DrawText(this Graphics graphics, string text, Font font, Rectangle bounds, ref int x, Color foreColor, Color backColor)
        {
            // Same flags as the by-value overload, but the ref overload also advances x by the
            // measured text width.
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis;
            DrawText(graphics, text, font, bounds, ref x, foreColor, backColor, flags);
        }

        /// <summary>
        /// Draws the specified text into the specified rectangle, using the specified <see cref="Font"/>, the specified foreground color and background color, and the specified 
        /// formatting flags.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="font">The <see cref="Font"/> object to apply to the text.</param>
        /// <param name="bounds">The <see cref="Rectangle"/> object that represents the size and location of the area in which to draw.</param>
        /// <param name="foreColor">A <see cref="Color"/> object that represents the foreground color to use when drawing.</param>
        /// <param name="backColor">A <see cref="Color"/> object that represents the background color to use when drawing the text.</param>
        /// <param name="flags">One or more <see cref="TextFormatFlags" /> that are used to control unusual formatting needed for right aligned or 
        /// right-to-left text.</param>
        public static void DrawText(this Graphics graphics, string text, Font font, Rectangle bounds, Color foreColor, Color backColor, TextFormatFlags flags)
        {
            // An offset of zero keeps the full bounds. Under right-to-left, the Right flag is
            // still added.
            DrawText(graphics, text, font, bounds, 0, foreColor, backColor, flags);
        }

        /// <summary>
        /// Draws the specified text into the specified rectangle, using the specified <see cref="Font"/>, the specified foreground color and background color, and the specified 
        /// formatting flags.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="font">The <see cref="Font"/> object to apply to the text.</param>
        /// <param name="bounds">The <see cref="Rectangle"/> object that represents the size and location of the area in which to draw.</param>
        /// <param name="x">The horizontal offset to start drawing the text.</param>
        /// <param name="foreColor">A <see cref="Color"/> object that represents the foreground color to use when drawing.</param>
        /// <param name="backColor">A <see cref="Color"/> object that represents the background color to use when drawing the text.</param>
        /// <param name="flags">One or more <see cref="TextFormatFlags" /> that are used to control unusual formatting needed for right aligned or 
        /// right-to-left text.</param>
        public static void DrawText(this Graphics graphics, string text, Font font, Rectangle bounds, int x, Color foreColor, Color backColor, TextFormatFlags flags)
        {
            // In left-to-right layout the offset moves the left edge and shrinks the width, so the
            // right edge stays at bounds.Right. For example, X 10, Width 100 and x 20 give X 30,
            // Width 80. An x larger than the width yields a negative width.
            var adjustedBounds = new Rectangle(bounds.X + x, bounds.Y, bounds.Width - x, bounds.Height);
            if (AssemblyLocalization.IsRightToLeft)
            {
                // Under right-to-left the left edge is kept and the width shrinks by x, so the
                // offset is taken from the right. For example, X 10, Width 100 and x 20 give the
                // span 10 to 90, with the text ending at 90.
                adjustedBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width - x, bounds.Height);
                // The Right flag is added to any flags the caller passed, never replacing them.
                flags = flags | TextFormatFlags.Right;
            }
            TextRenderer.DrawText(graphics, text, font, adjustedBounds, foreColor, backColor, flags);
        }

        /// <summary>
        /// Draws the specified text into the specified rectangle, using the specified <see cref="Font"/>, the specified foreground color and background color, and the 
        /// specified formatting flags.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="font">The <see cref="Font"/> object to apply to the text.</param>
        /// <param name="bounds">The <see cref="Rectangle"/> object that represents the size and location of the area in which to draw.</param>
        /// <param name="x">The horizontal offset to start drawing the text.</param>
        /// <param name="foreColor">A <see cref="Color"/> object that represents the foreground color to use when drawing.</param>
        /// <param name="backColor">A <see cref="Color"/> object that represents the background color to use when drawing the text.</param>
        /// <param name="flags">One or more <see cref="TextFormatFlags" /> that are used to control unusual formatting needed for right aligned or 
        /// right-to-left text.</param>
        public static void DrawText(this Graphics graphics, string text, Font font, Rectangle bounds, ref int x, Color foreColor, Color backColor, TextFormatFlags flags)
        {
            // Measured with the font alone and default flags, not the drawing flags. The advance
            // is therefore the full text width even when the drawn text is trimmed with an
            // ellipsis.
            var size = TextRenderer.MeasureText(text, font);
            var adjustedBounds = new Rectangle(bounds.X + x, bounds.Y, bounds.Width - x, bounds.Height);
            if (AssemblyLocalization.IsRightToLeft)
            {
                adjustedBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width - x, bounds.Height);
                flags = flags | TextFormatFlags.Right;
            }
            TextRenderer.DrawText(graphics, text, font, adjustedBounds, foreColor, backColor, flags);
            // The advance is added in both directions. Successive calls lay segments out left to
            // right, or right to left under right-to-left, because the rectangle shrinks from the
            // right side.
            x += size.Width;
        }

        /// <summary>
        /// Draws the specified text in the specified rectangle with the specified properties starting at the specified X coordinate.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="font">The <see cref="Font"/> object to apply to the text.</param>
        /// <param name="bounds">The rectangle to contain the text.</param>
        /// <param name="x">The horizontal offset to start drawing the text.</param>
        /// <param name="width">The width of the clipping region for the drawn text.</param>
        /// <param name="foreColor">A <see cref="Color"/> object that represents the foreground color of the text.</param>
        /// <param name="backColor">A <see cref="Color"/> object that represents the background color of the text.</param>
        public static void DrawText(this Graphics graphics, string text, Font font, Rectangle bounds, int x, int width, Color foreColor, Color backColor)
        {
            var size = TextRenderer.MeasureText(text, font);
            // The caller's width is used as is instead of the remaining width of bounds.
            var adjustedBounds = new Rectangle(bounds.X + x, bounds.Y, width, bounds.Height);
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis;
            if (AssemblyLocalization.IsRightToLeft)
            {
                // Mirrors the fixed-width box from the right edge. For example, bounds X 0, Width
                // 200, x 20 and width 50 give X 130, spanning 130 to 180, while left-to-right
                // gives 20 to 70.
                adjustedBounds = new Rectangle(bounds.Right - (x + width), bounds.Y, width, bounds.Height);
                flags = flags | TextFormatFlags.Right;
            }
            TextRenderer.DrawText(graphics, text, font, adjustedBounds, foreColor, backColor, flags);
            x += size.Width;
        }

        /// <summary>
        /// Draws the specified text into the specified rectangle, using the specified foreground color and background color, and the default formatting flags.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="bounds">The <see cref="Rectangle"/> object that represents the size and location of the area in which to draw.</param>
        /// <param name="control">The <see cref="Control"/> object that contains the text.  This method uses the properties <see cref="Font"/>, <see cref="ForeColor"/>, and 
        /// <see cref="BackColor"/> for the text.</param>
        public static void DrawText(this Graphics graphics, string text, Rectangle bounds, Control control)
        {
            // Font, ForeColor and BackColor come from the control. The offset is zero and the
            // flags are Default.
            DrawText(graphics, text, bounds, control, 0, TextFormatFlags.Default);
        }

        /// <summary>
        /// Draws the specified text into the specified rectangle, using the specified foreground color and background color, and the specified formatting flags.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="bounds">The <see cref="Rectangle"/> object that represents the size and location of the area in which to draw.</param>
        /// <param name="control">The <see cref="Control"/> object that contains the text.  This method uses the properties <see cref="Font"/>, <see cref="ForeColor"/>, and 
        /// <see cref="BackColor"/> for the text.</param>
        /// <param name="flags">One or more <see cref="TextFormatFlags" /> that are used to control unusual formatting needed for right aligned or 
        /// right-to-left text.</param>
        public static void DrawText(this Graphics graphics, string text, Rectangle bounds, Control control, TextFormatFlags flags)
        {
            DrawText(graphics, text, bounds, control, 0, flags);
        }

        /// <summary>
        /// Draws the specified text into the specified rectangle, using the specified foreground color and background color, and the specified formatting flags.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="bounds">The <see cref="Rectangle"/> object that represents the size and location of the area in which to draw.</param>
        /// <param name="control">The <see cref="Control"/> object that contains the text.  This method uses the properties <see cref="Font"/>, <see cref="ForeColor"/>, and 
        /// <see cref="BackColor"/> for the text.</param>
        /// <param name="x">The horizontal offset to start drawing the text.</param>
        /// <param name="flags">One or more <see cref="TextFormatFlags" /> that are used to control unusual formatting needed for right aligned or 
        /// right-to-left text.</param>
        public static void DrawText(this Graphics graphics, string text, Rectangle bounds, Control control, int x, TextFormatFlags flags)
        {
            // Only a copy of x is passed on, so the advance made by the ref overload is not
            // returned to the caller.
            DrawText(graphics, text, bounds, control, ref x, flags);
        }

        /// <summary>
        /// Draws the specified text into the specified rectangle, using the specified foreground color and background color, and the specified formatting flags.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="text">The string to draw.</param>
        /// <param name="bounds">The <see cref="Rectangle"/> object that represents the size and location of the area in which to draw.</param>
        /// <param name="control">The <see cref="Control"/> object that contains the text.  This method uses the properties <see cref="Font"/>, <see cref="ForeColor"/>, and 
        /// <see cref="BackColor"/> for the text.</param>
        /// <param name="x">The horizontal offset to start drawing the text as a parameter that is increased by the width of the drawn text when it returns.</param>
        /// <param name="flags">One or more <see cref="TextFormatFlags" /> that are used to control unusual formatting needed for right aligned or 
        /// right-to-left text.</param>
        public static void DrawText(this Graphics graphics, string text, Rectangle bounds, Control control, ref int x, TextFormatFlags flags)
        {
            // Measured with the control's font, so the advance matches the drawn font.
            var size = TextRenderer.MeasureText(text, control.Font);
            var adjustedBounds = new Rectangle(bounds.X + x, bounds.Y, bounds.Width - x, bounds.Height);
            if (AssemblyLocalization.IsRightToLeft)
            {
                adjustedBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width - x, bounds.Height);
                flags = flags | TextFormatFlags.Right;
            }
            TextRenderer.DrawText(graphics, text, control.Font, adjustedBounds, control.ForeColor, control.BackColor, flags);
            x += size.Width;
        }

        /// <summary>
        /// Draws the specified image, using its original physical size, at the location specified by a <see cref="Rectangle"/> structure. The image is scaled to fit the width or height of 
        /// the bounds if the image has a larger width or height. The original layout direction is respected.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="image">The <see cref="Image"/> object to draw.</param>
        /// <param name="bounds">The rectangle that represents the bounds of the space to draw the image.</param>
        /// <param name="opacity">A double that represents the opacity of the image.</param>
        public static void DrawImage(this Graphics graphics, Image image, Rectangle bounds, double opacity)
        {
            // An offset of zero draws the image at the left edge, or at the right edge under
            // right-to-left.
            DrawImage(graphics, image, bounds, 0, opacity);
        }

        /// <summary>
        /// Draws the specified image, using its original physical size, at the location specified by a <see cref="Rectangle"/> structure. The image is scaled to fit the width or height of 
        /// the bounds if the image has a larger width or height. The original layout direction is respected.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="image">The <see cref="Image"/> object to draw.</param>
        /// <param name="bounds">The rectangle that represents the bounds of the space to draw the image.</param>
        /// <param name="x">The horizontal offset to start drawing the image.</param>
        public static void DrawImage(this Graphics graphics, Image image, Rectangle bounds, int x)
        {
            // An opacity of exactly 1 takes the plain DrawImage path without a color matrix. The
            // advance of x stays local to this overload.
            DrawImage(graphics, image, bounds, ref x, 1);
        }

        /// <summary>
        /// Draws the specified image, using its original physical size, at the location specified by a <see cref="Rectangle"/> structure. The image is scaled to fit the width or height of 
        /// the bounds if the image has a larger width or height. The original layout direction is respected.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="image">The <see cref="Image"/> object to draw.</param>
        /// <param name="bounds">The rectangle that represents the bounds of the space to draw the image.</param>
        /// <param name="x">The horizontal offset to start drawing the image as a parameter that is increased by the width of the drawn image when it returns.</param>
        public static void DrawImage(this Graphics graphics, Image image, Rectangle bounds, ref int x)
        {
            DrawImage(graphics, image, bounds, ref x, 1);
        }

        /// <summary>
        /// Draws the specified image, using its original physical size, at the location specified by a <see cref="Rectangle"/> structure. The image is scaled to fit the width or height of 
        /// the bounds if the image has a larger width or height. The original layout direction is respected.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="image">The <see cref="Image"/> object to draw.</param>
        /// <param name="bounds">The rectangle that represents the bounds of the space to draw the image.</param>
        /// <param name="x">The horizontal offset to start drawing the image.</param>
        /// <param name="opacity">A double that represents the opacity of the image.</param>
        public static void DrawImage(this Graphics graphics, Image image, Rectangle bounds, int x, double opacity)
        {
            DrawImage(graphics, image, bounds, ref x, opacity);
        }

        /// <summary>
        /// Draws the specified image, using its original physical size, at the location specified by a <see cref="Rectangle"/> structure. The image is scaled to fit the width or height of 
        /// the bounds if the image has a larger width or height. The original layout direction is respected.
        /// </summary>
        /// <param name="graphics">A <see cref="Graphics"/> object that represents the drawing surface.</param>
        /// <param name="image">The <see cref="Image"/> object to draw.</param>
        /// <param name="bounds">The rectangle that represents the bounds of the space to draw the image.</param>
        /// <param name="x">The horizontal offset to start drawing the image as a parameter that is increased by the width of the drawn image when it returns.</param>
        /// <param name="opacity">A double that represents the opacity of the image.</param>
        public static void DrawImage(this Graphics graphics, Image image, Rectangle bounds, ref int x, double opacity)
        {
            // A null image draws nothing and leaves x unchanged.
            if (image == null)
            {
                return;
            }

            var width = image.Width;
            var height = image.Height;
            // Height is fitted first. When it is, the resulting width is not compared with
            // bounds.Width again. A bounds height of zero or less disables fitting on that axis.
            // For example, a 64 by 32 image in 16-high bounds becomes 32 by 16. The integer
            // division truncates.
            if (height > bounds.Height && bounds.Height > 0)
            {
                height = bounds.Height;
                width = (width * height) / image.Height;
            }
            else if (width > bounds.Width && bounds.Width > 0)
            {
                // Width is fitted only when height needed no fitting. For example, a 100 by 20
                // image in 50-wide bounds becomes 50 by 10.
                width = bounds.Width;
                height = (height * width) / image.Width;
            }

            var left = bounds.X + x;
            // The vertical position is derived from the bounds height and the final drawn height,
            // not the original image height.
            var top = bounds.Y + (bounds.Height.GetCenterOffset(height));
            if (AssemblyLocalization.IsRightToLeft)
            {
                // Mirrors the position so the image's right edge sits x pixels from bounds.Right.
                // For example, bounds X 0, Width 200, x 10 and a drawn width of 32 give left 158.
                left = bounds.Right - (x + width);
            }
            var adjustedBounds = new Rectangle(left, top, width, height);
            // This is an exact comparison. Any other value, including 0 or values above 1, goes
            // through the color matrix. An opacity of 0 draws nothing visible but still advances
            // x.
            if (opacity == 1)
            {
                graphics.DrawImage(image, adjustedBounds);
            }
            else
            {
                // A new ColorMatrix starts as the identity. Setting Matrix33 only scales alpha, so
                // 0.5 halves every pixel's alpha and leaves the colors unchanged.
                var colorMatrix = new ColorMatrix
                                  {
                                      Matrix33 = (float)opacity
                                  };
                var imageAttributes = new ImageAttributes();
                imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                // The source rectangle is the whole image in pixels, so GDI+ scales it into
                // adjustedBounds just as the plain path does.
                graphics.DrawImage(image, adjustedBounds, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
            }
            // Advances by the drawn width after any fitting, not by the image's own width.
            x += width;
        }
    }
}
