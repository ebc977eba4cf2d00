/*
 * A list view that paints through an off-screen buffer and does all of its painting in WM_PAINT,
 * which reduces flicker.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	[ToolboxItem(true), ToolboxBitmap(typeof(ListView))]
	public partial class DoubleBufferedListView : ListView
	{
		public DoubleBufferedListView()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
}
