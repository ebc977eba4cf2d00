using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ControlAlignment
{
    /// <summary>
    /// Lines up a column of labels and the column of inputs beside them. Every control under the
    /// parent, at any depth, whose Left equals the first control's Left belongs to the first
    /// column; those whose Left equals the second control's Left belong to the second.
    /// </summary>
    public class ControlColumnAlignment
    {
        /// <summary>
        /// The gap kept between the widest first-column control and the second column.
        /// </summary>
        private const int ColumnSpacing = 6;

        private readonly Control parent;
        private readonly Control firstControl;
        private readonly Control secondControl;

        public ControlColumnAlignment(Control parent, Control firstControl, Control secondControl)
        {
            this.parent = parent;
            this.firstControl = firstControl;
            this.secondControl = secondControl;
        }

        /// <summary>
        /// Moves the second column right until it clears the widest first-column control by
        /// ColumnSpacing; widths stay. It never moves left: labels 12 to 60 wide with inputs at 79
        /// stay put, a label reaching 100 moves them to 106.
        /// </summary>
        public void Align()
        {
            int firstLeft = firstControl.Left;
            int secondLeft = secondControl.Left;
            var controls = GetControls(parent).ToList();

            // An auto-sized label may not have taken its new text's width yet, so its preferred
            // width counts.
            int right = controls.Where(control => control.Left == firstLeft)
                .Max(control => control.Left + (control.AutoSize ? control.PreferredSize.Width : control.Width));
            int left = Math.Max(secondLeft, right + ColumnSpacing);

            if (left == secondLeft)
                return;

            foreach (Control control in controls.Where(control => control.Left == secondLeft))
                control.Left = left;
        }

        private static IEnumerable<Control> GetControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;

                foreach (Control child in GetControls(control))
                    yield return child;
            }
        }
    }
}
