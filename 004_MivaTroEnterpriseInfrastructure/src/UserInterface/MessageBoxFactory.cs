/*
 * Wraps MessageBox.Show so that right-to-left cultures get right-aligned boxes with right-to-left
 * reading. Each public overload passes its arguments to a left-to-right or right-to-left private
 * helper. The right-to-left helpers add the options and always make Button1 the default button.
 * Overloads without an icon argument pass MessageBoxIcon.None.
 */
using System.Diagnostics.CodeAnalysis;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    using System.Globalization;
    using System.Windows.Forms;

    public static class MessageBoxFactory
    {
        const MessageBoxOptions RightToLeftMessageBoxOptions = MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
        /// <summary>
        /// Static readonly, so it is read once, from the current thread's UI culture, when the
        /// class is first used. Later changes to the UI culture are not seen, so set the culture
        /// before the first call.
        /// </summary>
        static readonly bool RightToLeft = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;

        public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (!RightToLeft)
            {
                return ShowLeftToRightMessageBox(message, title, buttons, icon);
            }

            return ShowRightToLeftMessageBox(message, title, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (!RightToLeft)
            {
                return ShowLeftToRightMessageBox(owner, message, title, buttons, icon);
            }

            return ShowRightToLeftMessageBox(owner, message, title, buttons, icon);
        }

        /// <summary>
        /// Has no icon parameter, so both paths show MessageBoxIcon.None.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons)
        {
            if (!RightToLeft)
            {
                return ShowLeftToRightMessageBox(owner, message, title, buttons);
            }

            return ShowRightToLeftMessageBox(owner, message, title, buttons);
        }

        private static DialogResult ShowLeftToRightMessageBox(IWin32Window owner, string message, string title, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, message, title, buttons, MessageBoxIcon.None);
        }

        private static DialogResult ShowLeftToRightMessageBox(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, message, title, buttons, icon);
        }

        private static DialogResult ShowLeftToRightMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(message, title, buttons, icon);
        }

        private static DialogResult ShowRightToLeftMessageBox(IWin32Window owner, string message, string title, MessageBoxButtons buttons)
        {
            // MessageBox.Show only takes options together with an icon and a default button, so
            // both are given here explicitly.
            return MessageBox.Show(owner, message, title, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, RightToLeftMessageBoxOptions);
        }

        private static DialogResult ShowRightToLeftMessageBox(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, message, title, buttons, icon, MessageBoxDefaultButton.Button1, RightToLeftMessageBoxOptions);
        }

        private static DialogResult ShowRightToLeftMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(message, title, buttons, icon, MessageBoxDefaultButton.Button1, RightToLeftMessageBoxOptions);
        }
    }
}
