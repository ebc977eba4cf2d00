/*
 * A single cell of the swatch grid that shows one stored color. It keeps its grid column and row,
 * and a Customized flag that tells a user-set color apart from the empty SystemColors.Control
 * fill. ChangeColor and RemoveColor are the only ways to change Color, and both set the flag to
 * match. Hovering shows an eye-drop cursor over customized cells and a paint-bucket cursor over
 * empty ones. Painting draws a black border and fills the inside with Color.
 */
using System.Drawing;
using System.IO;
using MivaTro.Enterprise.Infrastructure.Properties;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    using Resources = MivaTro.Enterprise.Infrastructure.Properties.Resources;
    internal class ColorSwatchItem : Control
    {
        private static readonly Cursor EyeDropCursor;
        private static readonly Cursor PaintBucketCursor;

        /// <summary>
        /// Both cursors are loaded once for all cells from embedded resource bytes.
        /// </summary>
        static ColorSwatchItem()
        {
            using (var ms = new MemoryStream(Resources.EyeDropCursor))
            {
                EyeDropCursor = new Cursor(ms);
            }

            using (var ms = new MemoryStream(Resources.PaintBucketCursor))
            {
                PaintBucketCursor = new Cursor(ms);
            }
        }

        /// <summary>
        /// Dock Fill with zero margin makes the cell fill its table cell exactly, so the borders of
        /// neighbouring cells touch.
        /// </summary>
        public ColorSwatchItem(Color color, bool customized, int column, int row)
        {
            Color = color;
            Customized = customized;
            Column = column;
            Row = row;

            Dock = DockStyle.Fill;
            Margin = new Padding(0, 0, 0, 0);
            Paint += OnSwatchPaint;
            MouseMove += OnMouseMove;
        }

        public Color Color { get; private set; }

        public int Column { get; set; }

        public bool Customized { get; set; }

        public int Row { get; set; }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The cursor hints at what a left click will do in the panel: on a customized cell it
            // selects that color, and on an empty cell it fills the cell with the current color.
            Cursor = Customized ? EyeDropCursor : PaintBucketCursor;
        }

        public void ChangeColor(Color color)
        {
            Color = color;
            Customized = true;
        }

        public void RemoveColor()
        {
            Color = SystemColors.Control;
            Customized = false;
        }

        private void OnSwatchPaint(object sender, PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(0, 0, e.ClipRectangle.Width, e.ClipRectangle.Height);
            ControlPaint.DrawBorder(e.Graphics, bounds, System.Drawing.Color.Black, ButtonBorderStyle.Solid);

            // Column 9 and row 19 are the last column and row of the panel's 10 by 20 grid, so the
            // fill is one pixel smaller there. In a 13 by 12 cell the fill is 12 by 11 starting at
            // (1,1); in the last column it is 11 wide.
            int rightSidePadding = Column == 9 ? 2 : 1;
            int bottomSidePadding = Row == 19 ? 2 : 1;
            e.Graphics.FillRectangle(new SolidBrush(Color), new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width - rightSidePadding, bounds.Height - bottomSidePadding));
        }
    }
}
