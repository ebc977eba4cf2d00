/*
 * Tool tip whose SetToolTip hides the base method and, for a non-empty caption, hooks the
 * control's MouseEnter so that each time the mouse enters, the tip is switched off and on again.
 * Calls made through a plain ToolTip reference reach the base method and skip this hook.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    public class AutoResetToolTip : System.Windows.Forms.ToolTip
    {
        public AutoResetToolTip()
        {
        }

        public AutoResetToolTip(IContainer components) : base(components)
        { }

        public void SetToolTip(Control control, string caption)
        {
            //Removes previous event if present
            control.MouseEnter -= OnMouseEnter;

            base.SetToolTip(control, caption);

            //Only add the event if tool tip is not empty
            if (!string.IsNullOrEmpty(caption))
            {
                control.MouseEnter += OnMouseEnter;
            }
        }

        /// <summary>
        /// Switching Active off and back on resets the tip, so it can show again on this hover.
        /// </summary>
        void OnMouseEnter(object sender, EventArgs args)
        {
            Active = false;
            Active = true;
        }
    }
}
