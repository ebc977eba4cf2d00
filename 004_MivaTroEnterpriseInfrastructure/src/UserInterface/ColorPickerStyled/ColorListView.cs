/*
 * A list view that owner-draws each item as a colour swatch followed by its text, and selects an
 * entry by colour. Every item's Tag must hold a Color, because both SelectColor and OnDrawItem
 * cast it. The view uses Details mode with one headerless column, so each item fills a single
 * full-width row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPickerStyled
{
    using MivaTro.Enterprise.Infrastructure.Drawing;

    internal class ColorListView : ListView
    {
        public ColorListView()
        {
            Columns.Add(new ColumnHeader());

            // The column takes the control's width as it is at construction; nothing here resizes
            // the column when the control is resized later.
            Columns[0].Width = this.Width;

            this.OwnerDraw = true;
            this.ForeColor = Color.Black;
            this.BackColor = Color.White;

            this.FullRowSelect = true;

            this.View = View.Details;
            this.HeaderStyle = ColumnHeaderStyle.None;
        }

        public bool SelectColor(Color color)
        {
            bool found = false;

            this.SelectedIndices.Clear();

            // Only the first matching item is selected, because of the break. A Tag that is not a
            // Color throws on the cast. With no match, the selection stays cleared and the method
            // returns false.
            foreach (ListViewItem item in this.Items.Cast<ListViewItem>().Where(item => DesignerColorPickerControl.Equals( (Color)item.Tag, color, true ) ) )
            {
                this.SelectedIndices.Add(item.Index);
                found = true;
                break;
            }

            return found;
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            int leftStart = 22;
            Color textColor = Color.Black;
            Color backColor = Color.White;

            if (e.Item.Selected)
            {
                textColor = SystemColors.HighlightText;
                backColor = SystemColors.Highlight;

                // This stretches the highlight from the item's left edge to the client area's
                // right edge. For example, bounds X=0, Width=100 and client X=0, Width=150 give
                // 100 + 150 - 100 = 150.
                int width = e.Bounds.Width + (this.ClientRectangle.X + this.ClientRectangle.Width) - (e.Bounds.X + e.Bounds.Width);

                Rectangle selectionRect = new Rectangle(e.Bounds.X, e.Bounds.Y, width, e.Bounds.Height);

                using (SolidBrush highlightBrush = new SolidBrush(SystemColors.Highlight))
                {
                    e.Graphics.FillRectangle(highlightBrush, selectionRect);
                }
            }
            
            Color currentColor = (Color)e.Item.Tag;

            // The swatch is 20 pixels wide, inset 2 pixels from the top and 5 pixels shorter than
            // the row; leftStart (22) puts the label just past it.
            Rectangle colorRect = new Rectangle(e.Bounds.X, e.Bounds.Top + 2, 20, e.Bounds.Height - 5);

            // Transparent is filled white so the swatch is still visible against the row.
            using (SolidBrush colorBrush = new SolidBrush(currentColor.Equals(Color.Transparent) ? Color.White : currentColor))
            {
                e.Graphics.FillRectangle(colorBrush, colorRect);
            }

            e.Graphics.DrawRectangle(Pens.Black, colorRect);

            TextRenderer.MeasureText(e.Graphics, e.Item.Text, this.Font);

            Rectangle labelRect = new Rectangle(e.Bounds.X + leftStart, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height);

            TextRenderer.DrawText(e.Graphics, e.Item.Text, this.Font, labelRect, textColor, backColor, TextFormatFlags.EndEllipsis);

            // All drawing is done above, so the default item rendering is turned off.
            e.DrawDefault = false;
        }
    }
}
