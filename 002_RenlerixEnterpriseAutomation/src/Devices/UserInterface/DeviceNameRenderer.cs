/*
 * Renders the name cell of a device list, where each list item's Tag holds its Device and the
 * device draws itself into the cell.
 */
namespace Renlerix.Enterprise.Automation.Devices.UserInterface
{
    using System.Drawing;
    using System.Windows.Forms;
    using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor;
    using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers;

    /// <summary>
    /// Draws the device's type image followed by its name.
    /// </summary>
    public class DeviceNameRenderer : SubItemRenderer
    {
        #region Constructors

        public DeviceNameRenderer(ListViewItem item, ColumnProperty property) : base(item, property)
        {
        }

        #endregion

        #region Methods

        protected override void DrawSubItem(Graphics graphics, Rectangle bounds)
        {
            // The item's Tag must be a Device; the cast throws otherwise.
            var device = (Device)this.item.Tag;
            this.DrawBackground(graphics, bounds);
            // Passes the cell bounds and the row's font and colours so the device draws its own
            // image and name.
            device.DrawDevice(new DrawItemEventArgs(graphics, this.item.Font, bounds, this.item.Index, DrawItemState.None, this.ForeColor, this.BackColor));
            // Records the name as the value the cell displays.
            this.displayedValue = device.Name;
        }

        #endregion
    }
}
