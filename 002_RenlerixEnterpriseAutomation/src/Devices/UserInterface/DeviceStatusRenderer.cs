/*
 * Renders the status cell of a device list: it reads the Device from the item's Tag and draws the
 * status image with the status name beside it.
 */
namespace Renlerix.Enterprise.Automation.Devices.UserInterface
{
    using System.Drawing;
    using System.Windows.Forms;
    using MivaTro.Enterprise.Infrastructure.Drawing;
    using MivaTro.Enterprise.Infrastructure.Resources;
    using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor;
    using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers;

    /// <summary>
    /// Draws the status image followed by the status text.
    /// </summary>
    public class DeviceStatusRenderer : SubItemRenderer
    {
        #region Constructors

        public DeviceStatusRenderer(ListViewItem item, ColumnProperty property) : base(item, property)
        {
        }

        #endregion

        #region Public Properties

        public override string TextValue
        {
            get
            {
                // The status's name, which DrawSubItem also draws.
                return ((Device)this.item.Tag).Status.GetName();
            }
        }

        #endregion

        #region Methods

        protected override void DrawSubItem(Graphics graphics, Rectangle bounds)
        {
            var text = this.TextValue;
            this.DrawBackground(graphics, bounds);

            // Left padding in pixels, passed by ref so DrawImage can move it past the image; the
            // text then starts 2 pixels further on.
            var offset = 2;
            graphics.DrawImage(((Device)this.item.Tag).Status.GetImage(), bounds, ref offset);
            graphics.DrawText(text, this.item.Font, bounds, offset + 2, this.ForeColor, this.BackColor);
            // Records the drawn text as the value the cell displays.
            this.displayedValue = text;
        }

        #endregion
    }
}
