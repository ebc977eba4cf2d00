using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
    /// <summary>
    /// Defines an extension class for the <see cref="Size"/> structure.
    /// </summary>
    public static class SizeExtensions
    {
        /// <summary>
        /// Returns a <see cref="Point"/> structure that represents the location used to center an inner size in an outer size.
        /// </summary>
        /// <param name="totalSize">The outer size to center the inner size in.</param>
        /// <param name="size">The size to center.</param>
        /// <returns>A <see cref="Point"/> structure that represents the location to center the inner size in the outer size.</returns>
        public static Point GetCenterOffset(this Size totalSize, Size size)
        {
            // The point is relative to the outer size's origin. Add the container's location for
            // absolute coordinates.
            var x = totalSize.Width.GetCenterOffset(size.Width);
            var y = totalSize.Height.GetCenterOffset(size.Height);
            return new Point(x, y);
        }

        /// <summary>
        /// Converts the specified <see cref="Size"/> to a <see cref="Rectangle"/> structure.
        /// </summary>
        /// <param name="size">The size to convert.</param>
        /// <returns>A <see cref="Rectangle"/> structure.</returns>
        public static Rectangle ToRectangle(this Size size)
        {
            // The rectangle is placed at (0, 0).
            return new Rectangle(new Point(), size);
        }

        /// <summary>
        /// Returns a new <see cref="Size"/> structure with the width and height of the current <see cref="Size"/>. 
        /// </summary>
        /// <param name="size">The <see cref="Size"/> structures to clone.</param>
        /// <returns>A new <see cref="Size"/> object with the width and height of the current <paramref name="size"/> structure.</returns>
        public static Size Clone(this Size size)
        {
            // Size is a value type, so plain assignment already copies it. This returns an equal
            // value.
            return new Size(size.Width, size.Height);
        }
    }
}
