/*
 * Draws a check mark image in a cell when its bool value is true, and leaves only the background
 * when it is false. The white image is used when the row is selected and the list view has focus,
 * and the black one otherwise. The text value is the bool's string form.
 */
using System.Drawing;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.Properties;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers {
    using Resources = MivaTro.Enterprise.Infrastructure.Properties.Resources;
    public class CheckSubItemRenderer : SubItemRenderer {

        public CheckSubItemRenderer(ListViewItem item, ColumnProperty property) : base(item, property) {
        }

        protected bool BoolValue {
            get { return (bool)Value; }
        }

        public override string TextValue {
            get { return BoolValue.ToString(); }
        }

        protected override void DrawSubItem(Graphics graphics, Rectangle bounds) {
            var text = TextValue;
            DrawBackground(graphics, bounds);

            if (BoolValue) {
                var image = Resources.check_black;
                if (item.Selected && listView.Focused) {
                    image = Resources.check_white;
                }
                graphics.DrawImage(image, bounds, 2);
            }

            displayedValue = TextValue;
        }
    }
}
