/*
 * A tool strip that uses the borderless renderer unless DrawBorder is on, and that lets the click
 * which activates its window reach the strip.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    public partial class AutoFocusToolStrip : ToolStrip
    {
        const uint WM_MOUSEACTIVATE = 0x0021,
			       MA_ACTIVATE = 1,
			       MA_ACTIVATEANDEAT = 2,
			       MA_NOACTIVATE = 3,
			       MA_NOACTIVATEANDEAT = 4;

		public AutoFocusToolStrip() : this(null)
		{
		}

        public AutoFocusToolStrip(IContainer container)
        {
            if (container != null)
                container.Add(this);
			Renderer = new CustomToolStripRenderer();
		}

		private bool drawBorder;

		public bool DrawBorder
		{
			get
			{
				return drawBorder;
			}
			set
			{
                drawBorder = value;
                // Turning the border on switches to the manager's renderer, and turning it off
                // installs a fresh borderless renderer.
                if (drawBorder)
                    RenderMode = ToolStripRenderMode.ManagerRenderMode;
                else
                    Renderer = new CustomToolStripRenderer();
			}
		}

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                // "Activate and discard" becomes "activate", so the first click on an inactive
                // window also operates the strip.
                if (m.Result == (IntPtr)MA_ACTIVATEANDEAT)
                    m.Result = (IntPtr)MA_ACTIVATE;
            }
        }
	}
}
