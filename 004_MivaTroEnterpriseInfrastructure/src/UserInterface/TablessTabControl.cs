/*
 * Tab control that answers its own adjust-rect message at run time and skips default handling, so
 * tab headers are left out of the page layout; the designer still gets the default handling.
 */
using System;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    public class TablessTabControl : TabControl
    {
        #region WM_ADJUSTRECT

        private const int TcmAdjustRect = 0x1328;

        protected override void WndProc(ref Message message)
        {
            if (message.Msg == TcmAdjustRect)
            {
                if (!DesignMode)
                {
                    // Answers 1 and returns without calling the base, so the default rectangle
                    // handling never runs outside design mode.
                    message.Result = (IntPtr)1;
                    return;
                }
            }

            base.WndProc(ref message);
        }

        #endregion
    }
}
