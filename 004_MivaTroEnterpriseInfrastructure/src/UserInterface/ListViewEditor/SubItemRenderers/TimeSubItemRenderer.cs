/*
 * Shows a DateTime value as a long time string, and shows nothing for any other value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers {
    
    public class TimeSubItemRenderer : SubItemRenderer {
        
        public TimeSubItemRenderer(ListViewItem item, ColumnProperty property) : base(item, property) {
        }

        public override string TextValue {
            get {
                if (Value is DateTime) {
                    return ((DateTime)Value).ToLongTimeString();
                }
                return "";
            }
        }

        protected override void DrawSubItem(Graphics graphics, Rectangle bounds) {
            var text = TextValue;
            DrawBackground(graphics, bounds);

            var xOffset = 2;
            if (Value is DateTime) {
                var time = (DateTime) Value;
                // When the hour under the "%h" pattern has one digit, the text shifts right by the
                // measured width gap between a two-digit and a one-digit hour sample. Example:
                // 9:05:00 starts at 2 plus that gap, while 10:05:00 starts at 2.
                if (time.ToString("%h").Length == 1) {
                    var fullSize = TextRenderer.MeasureText("12:34:56 AM", item.Font);
                    var shortSize = TextRenderer.MeasureText("1:34:56 AM", item.Font);
                    xOffset += fullSize.Width - shortSize.Width;
                }
            }

            graphics.DrawText(text, item.Font, bounds, xOffset, ForeColor, BackColor);
            displayedValue = text;
        }
    }
}
