using System;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Drawing
{
    /// <summary>
    /// Defines an extension class for the <see cref="Point"/> structure.
    /// </summary>
    public static class PointExtensions
    {
        /// <summary>
        /// Returns a new <see cref="Point"/> structure with the x and y coordinates of the current <see cref="Point"/>. 
        /// </summary>
        /// <param name="point">The <see cref="Point"/> structures to clone.</param>
        /// <returns>A new <see cref="Point"/> object with the x and y coordinates of the current <paramref name="point"/> structure.</returns>
        public static Point Clone(this Point point)
        {
            // Point is a value type, so this returns an equal copy, the same as assignment would.
            return new Point(point.X, point.Y);
        }

        /// <summary>
        /// Returns a <see cref="Rectangle"/> structure that represents the two specified <see cref="Point"/> structures. 
        /// </summary>
        /// <param name="firstPoint">The <see cref="Point"/> structure that represents the first part of the intersection.</param>
        /// <param name="point">The <see cref="Point"/> structure that represents the second part of the intersection.</param>
        /// <returns>The bounds of the intersection of the two point.</returns>
        public static Rectangle Intersect(this Point firstPoint, Point point)
        {
            // Builds the rectangle that has the two points as opposite corners, in either order.
            // For example, (10, 5) and (4, 20) give X 4, Y 5, Width 6, Height 15. Equal
            // coordinates give a zero width or height.
            return new Rectangle
            {
                X = Math.Min(firstPoint.X, point.X),
                Y = Math.Min(firstPoint.Y, point.Y),
                Width = Math.Abs(firstPoint.X - point.X),
                Height = Math.Abs(firstPoint.Y - point.Y)
            };
        }

        /// <summary>
        /// Converts the specified <see cref="Point"/> to a <see cref="Size"/> structure.
        /// </summary>
        /// <param name="point">The point to convert.</param>
        /// <returns>A <see cref="Size"/> structure.</returns>
        public static Size ToSize(this Point point)
        {
            // X becomes Width and Y becomes Height, with no sign check.
            return new Size(point.X, point.Y);
        }
    }
}
