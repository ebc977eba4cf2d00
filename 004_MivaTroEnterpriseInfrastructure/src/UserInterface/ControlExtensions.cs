/*
 * Stateless extension methods for WinForms controls. They cover owner-draw item colours, turning
 * repaint off and on with the WM_SETREDRAW message, centering a control in its parent, placing a
 * label beside a second control, and mirroring child layout for right-to-left. DisableDrawing and
 * EnableDrawing work as a pair, because nothing here turns drawing back on by itself.
 */
using System.Linq;
using System.Reflection;
using MivaTro.Enterprise.Infrastructure.UserInterface.ControlAlignment;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    using System.Drawing;
    using System.Windows.Forms;

    using MivaTro.Enterprise.Infrastructure.Windows;

    public static class ControlExtensions
    {
        const int WindowsMessageSetRedraw = 0x000B;

        /// <summary>
        /// A selected or focused item gets the highlight colour, and any other item gets the window
        /// colour; either flag alone is enough.
        /// </summary>
        public static Color GetBackColor(this DrawItemEventArgs e)
        {
            // Set the background color
            Color backgroundColor = SystemColors.Window;

            if ((e.State & DrawItemState.Selected) != 0)
            {
                backgroundColor = SystemColors.Highlight;
            }

            if ((e.State & DrawItemState.Focus) != 0)
            {
                backgroundColor = SystemColors.Highlight;
            }

            return backgroundColor;
        }

        /// <summary>
        /// Matches GetBackColor so the text stays readable: highlight text on a selected or focused
        /// item, window text otherwise.
        /// </summary>
        public static Color GetForeColor(this DrawItemEventArgs e)
        {
            // Set the foreground color
            Color foregroundColor = SystemColors.WindowText;

            if ((e.State & DrawItemState.Selected) != 0)
            {
                foregroundColor = SystemColors.HighlightText;
            }

            if ((e.State & DrawItemState.Focus) != 0)
            {
                foregroundColor = SystemColors.HighlightText;
            }

            return foregroundColor;
        }

        /// <summary>
        /// Reading Handle creates the window handle if there is none yet. The control then stops
        /// repainting until EnableDrawing is called.
        /// </summary>
        public static void DisableDrawing(this Control control)
        {
            User32.SendMessage(control.Handle, WindowsMessageSetRedraw, false, 0);
        }

        /// <summary>
        /// This only turns redraw back on and does not invalidate, so changes made while drawing
        /// was off may need a Refresh before they show.
        /// </summary>
        public static void EnableDrawing(this Control control)
        {
            User32.SendMessage(control.Handle, WindowsMessageSetRedraw, true, 0);
        }

        /// <summary>
        /// Does nothing without a parent. It uses the parent's outer Width and Height rather than
        /// its client area, and integer division rounds down: parent 101 wide and control 50 wide
        /// gives X 25.
        /// </summary>
        public static void Center(this Control control)
        {
            if (control.Parent == null)
            {
                return;
            }

            Point location = new Point
                                                 {
                                                     X = (control.Parent.Width - control.Width)/2,
                                                     Y = (control.Parent.Height - control.Height)/2
                                                 };
            control.Location = location;
        }

        public static void CenterHorizontally(this Control control)
        {
            if (control.Parent == null)
            {
                return;
            }

            control.Left = (control.Parent.Width - control.Width)/2;
        }

        public static void CenterVertically(this Control control)
        {
            if (control.Parent == null)
            {
                return;
            }

            control.Top = (control.Parent.Height - control.Height)/2;
        }

        public static void AlignControlsHorizontally(this Control parent, Control firstControl, Control secondControl, double minWidthPct = 100, bool wordwrap = true)
        {
            firstControl.AutoSize = true;
            // A negative percentage counts as its absolute value and anything above 100 is
            // clamped, so pct always ends in 0..100.
            double pct = System.Math.Abs(minWidthPct);
            pct = (pct > 100) ? 100 : pct;
            
            Size textSize = TextRenderer.MeasureText(firstControl.Text, firstControl.Font);
            
            int left = firstControl.Left;
            int parentRemainWidth = parent.Width - left;
            double rightControlMinWidth = secondControl.Width * (pct / 100);
            // Space left for the label, with left subtracted on both terms. Example: parent 400,
            // left 10, second control 200 wide, pct 50 gives 400-10-100-6-10 = 274.
            double leftControlMaxOccupation = parentRemainWidth - rightControlMinWidth - 6 - left;
            int labelHeight = firstControl.Height;
            

            // The second control always takes the measured text height, whichever branch runs
            // below.
            secondControl.Height = textSize.Height;                       
            
            // If the text fits, the label stays auto-sized. Otherwise, with wordwrap it is fixed
            // to the available width; without it, it is capped at 110 pixels wide.
            if (leftControlMaxOccupation >= textSize.Width)
            {
                firstControl.Height = textSize.Height;                
            }
            else if(wordwrap)
            {
                firstControl.AutoSize = false;
                firstControl.Width = (int)leftControlMaxOccupation;
                
                // try to set AutoEllipsis if exists
                var autoEllipsis = firstControl.GetType().GetProperties().FirstOrDefault(i => i.Name == "AutoEllipsis");
                // Reflection lets any control type be passed. A type with no AutoEllipsis property
                // is simply cut at the width.
                if (autoEllipsis != default(PropertyInfo))
                {
                    autoEllipsis.SetValue(firstControl, true, null);
                }                
            }
            else
            {
                firstControl.MaximumSize = new Size(110, firstControl.MaximumSize.Height);
                // labelHeight was read before MaximumSize changed, so this moves the label up by
                // half of its height growth to keep its vertical centre. For example, growing from
                // 13 to 26 high moves it up 13 - 6 = 7.
                firstControl.Top -= firstControl.Height / 2 - labelHeight / 2;
            }
            
            // The second control starts 6 pixels right of the label and shrinks by as much as its
            // left edge moved, so its right edge stays put; if it moved left, it widens.
            left = firstControl.Right + 6;
            int moveRight = left - secondControl.Left;
            secondControl.Location = new Point(left, secondControl.Location.Y);
            secondControl.Width -= moveRight;
        }

        public static void AlignColumns(this Control parent, Control firstControl, Control secondControl)
        {
            var alignment = new ControlColumnAlignment(parent, firstControl, secondControl);
            alignment.Align();
        }

        /// <summary>
        /// Recurses depth first into every child, skipping whole ToolStrip subtrees, before
        /// adjusting that child. Left and Right docking swap. Undocked children are mirrored inside
        /// the parent's Width: parent 300, child at Left 20 and Width 50 moves to Left 230. A child
        /// anchored to only one of Left or Right switches to the other side.
        /// </summary>
        public static void ApplyRightToLeftLayout(this Control control)
        {
            // ToolStrips are implemented internally mapping to the native toolstrip implementation, and do not require alignment.
            if (control is ToolStrip) return;

            foreach (Control child in control.Controls)
            {
                child.ApplyRightToLeftLayout();

                switch (child.Dock)
                {
                    case DockStyle.Left:
                        child.Dock = DockStyle.Right;
                        break;

                    case DockStyle.Right:
                        child.Dock = DockStyle.Left;
                        break;

                    case DockStyle.None:
                        child.Left = control.Width - (child.Width + child.Left);
                        if ((child.Anchor & AnchorStyles.Left) == AnchorStyles.Left && (child.Anchor & AnchorStyles.Right) != AnchorStyles.Right)
                        {
                            child.Anchor -= AnchorStyles.Left;
                            child.Anchor |= AnchorStyles.Right;
                        }
                        else if ((child.Anchor & AnchorStyles.Right) == AnchorStyles.Right && (child.Anchor & AnchorStyles.Left) != AnchorStyles.Left)
                        {
                            child.Anchor -= AnchorStyles.Right;
                            child.Anchor |= AnchorStyles.Left;
                        }
                        break;
                }
            }
        }
    }
}
