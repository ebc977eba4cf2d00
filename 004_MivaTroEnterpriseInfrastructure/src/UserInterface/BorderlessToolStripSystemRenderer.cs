/*
 * Toolstrip system renderer that draws no border around the strip.
 */
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    public class BorderlessToolStripSystemRenderer : ToolStripSystemRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs args)
        {
        }
    }
}
