using System;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ControlAlignment
{
    public static class ControlAlignmentExtensions
    {
        /// <summary>
        /// Widens the control until its client area holds every child, for example after
        /// ControlColumnAlignment has moved a column right. It never narrows the control.
        /// </summary>
        public static void AdjustWidthForControls(this Control control)
        {
            int width = GetRequiredWidth(control);

            if (width > control.ClientSize.Width)
                control.Width += width - control.ClientSize.Width;
        }

        /// <summary>
        /// Docked children and children anchored on the right follow the parent's width, so only
        /// their own children count; any other child needs its right edge plus its right margin.
        /// </summary>
        private static int GetRequiredWidth(Control parent)
        {
            int width = 0;

            foreach (Control child in parent.Controls)
            {
                bool followsParent = child.Dock != DockStyle.None || (child.Anchor & AnchorStyles.Right) == AnchorStyles.Right;
                int right = followsParent ? child.Left + GetRequiredWidth(child) : child.Right + child.Margin.Right;
                width = Math.Max(width, right);
            }

            return width;
        }
    }
}
