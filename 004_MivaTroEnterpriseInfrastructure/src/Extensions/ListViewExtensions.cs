/*
 * Changes a WinForms ListView's extended styles through Win32 SendMessage: each method reads the
 * current style bits, changes only the requested ones and writes the whole set back, so other
 * extended styles are kept.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    public static class ListViewExtensions
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr handle, int messg, int wparam, int lparam);

        public static void SetExtendedStyle(this ListView control, ListViewExtendedStyles exStyle)
        {
            var styles = (ListViewExtendedStyles)SendMessage(control.Handle, (int)ListViewMessages.GetExtendedStyle, 0, 0);

            styles |= exStyle;

            SendMessage(control.Handle, (int)ListViewMessages.SetExtendedStyle, 0, (int)styles);
        }

        public static void EnableDoubleBuffer(this ListView control)
        {
            var styles = (ListViewExtendedStyles)SendMessage(control.Handle, (int)ListViewMessages.GetExtendedStyle, 0, 0);

            // Border-select is switched on together with double buffering, and DisableDoubleBuffer
            // clears both together.
            styles |= ListViewExtendedStyles.DoubleBuffer | ListViewExtendedStyles.BorderSelect;

            SendMessage(control.Handle, (int)ListViewMessages.SetExtendedStyle, 0, (int)styles);
        }

        public static void DisableDoubleBuffer(this ListView control)
        {
            var styles = (ListViewExtendedStyles)SendMessage(control.Handle, (int)ListViewMessages.GetExtendedStyle, 0, 0);

            // Subtracting the masked bit clears it only when it is set: styles 0b0110 minus
            // (0b0110 & 0b0010) gives 0b0100, while an unset bit subtracts zero.
            styles -= styles & ListViewExtendedStyles.DoubleBuffer;
            styles -= styles & ListViewExtendedStyles.BorderSelect;

            SendMessage(control.Handle, (int)ListViewMessages.SetExtendedStyle, 0, (int)styles);
        }
    }
}
