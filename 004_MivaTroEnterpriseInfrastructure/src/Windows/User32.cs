/*
 * Declares user32 imports. The SendMessage overloads differ only in parameter types, so callers
 * can pass handles, ints or bools without converting them.
 */
using System;
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.Windows
{
    /// <summary>
    /// Calls into user32.dll.
    /// </summary>
    public static class User32
    {
        /// <summary>
        /// SendMessage to HWND_BROADCAST with WM_FONTCHANGE notifies all top-level windows, the
        /// usual step after Gdi32.AddFontResource.
        /// </summary>
        public const int HWND_BROADCAST = 0xffff;
        public const int WM_FONTCHANGE = 0x001D;

        /// <summary>
        /// flags combines AnimationConstants values; time is the duration in milliseconds.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool AnimateWindow(IntPtr hWnd, int time, int flags);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, bool wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, int msg, int wParam, int lParam);
    }
}
