using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
    /// <summary>
    /// Defines an extension class for the <see cref="Rectangle"/> structure.
    /// </summary>
    public static class RectangleExtensions
    {
        /// <summary>
        /// Returns a new <see cref="Rectangle"/> structure with the x and y coordinates, width, and height of the current <see cref="Rectangle"/>. 
        /// </summary>
        /// <param name="bounds">The <see cref="Rectangle"/> structures to clone.</param>
        /// <returns>A new <see cref="Rectangle"/> object with the x and y coordinates, width, and height of the current <paramref name="bounds"/> structure.</returns>
        public static Rectangle Clone(this Rectangle bounds)
        {
            // Rectangle is a value type, so this returns an equal copy.
            return new Rectangle(bounds.Location, bounds.Size);
        }

        /// <summary>
        /// Determines a <see cref="Rectangle"/> that has the same dimensions of the specified size centered in the bounds of the specified <see cref="Rectangle"/>.
        /// </summary>
        /// <param name="bounds">A <see cref="Rectangle"/> that represents the outer bounds to center the size in.</param>
        /// <param name="size">The dimensions of the rectangle to return.</param>
        /// <returns>A <see cref="Rectangle"/> that is centered in the passed in bounds.</returns>
        public static Rectangle GetCenterOffset(this Rectangle bounds, Size size)
        {
            // Unlike the Size overload, this adds bounds.X and bounds.Y, so the result is in the
            // same coordinates as bounds.
            var x = bounds.X + bounds.Width.GetCenterOffset(size.Width);
            var y = bounds.Y + bounds.Height.GetCenterOffset(size.Height);
            return new Rectangle(new Point(x, y), size);
        }

        /// <summary>
        /// Creates a new <see cref="Rectangle"/> that has the scaled values of the specified <see cref="Rectangle"/>.
        /// </summary>
        /// <param name="bounds">A <see cref="Rectangle"/> to scale.</param>
        /// <param name="value">A value to scale the bounds with.</param>
        /// <returns>A scaled <see cref="Rectangle"/>.</returns>
        public static Rectangle Scale(this Rectangle bounds, double value)
        {
            // bounds is a copy, so the caller's rectangle is unchanged. Each field is truncated on
            // its own, so the scaled right edge can differ. For example, X 3 and Width 3 at 1.5
            // give X 4 and Width 4, so the right edge is 8 instead of 9.
            bounds.X = (int)(bounds.X * value);
            bounds.Y = (int)(bounds.Y * value);
            bounds.Width = (int)(bounds.Width * value);
            bounds.Height = (int)(bounds.Height * value);
            return bounds;
        }

        /// <summary>
        /// Returns the center <see cref="Point"/> of the specified <see cref="Rectangle"/>.
        /// </summary>
        /// <param name="bounds">A <see cref="Rectangle"/> that represents the bounds to get the <see cref="Point"/> of.</param>
        /// <returns>A <see cref="Point"/> that represents the center of the bounds.</returns>
        public static Point GetCenter(this Rectangle bounds)
        {
            // Integer division rounds toward zero. For example, a 5-wide rectangle at X 0 has
            // center X 2.
            return bounds.Location + new Size(bounds.Width / 2, bounds.Height / 2);
        }
    }
}
