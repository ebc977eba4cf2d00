/*
 * Declares the Win32 functions, constants and blend structure used to paint a per-pixel-alpha
 * bitmap onto a layered window. The usual sequence gets the screen DC, creates a compatible memory
 * DC and selects the bitmap into it, then calls UpdateLayeredWindow with a BlendFunction.
 * Afterwards it selects the old object back and releases or deletes each handle.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Renlerix.Enterprise.SocialMedia.Common.Helpers
{
    /// <summary>
    /// The user32 and gdi32 calls that draw a per-pixel-alpha bitmap on a layered window.
    /// </summary>
    public static class TransparencyApi
    {
        /// <summary>
        /// AcSrcOver is the blend operation. AcSrcAlpha marks the source bitmap as carrying
        /// per-pixel alpha, which Win32 expects to be premultiplied.
        /// </summary>
        public const byte AcSrcOver = 0x00;
        public const byte AcSrcAlpha = 0x01;
        /// <summary>
        /// Flag that tells UpdateLayeredWindow to blend with the BlendFunction instead of a colour
        /// key.
        /// </summary>
        public const int UlwAlpha = 0x02;

        /// <summary>
        /// Sequential layout with one-byte packing keeps the four byte fields in the order and size
        /// of the native BLENDFUNCTION.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BlendFunction
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>
        /// SetLastError lets a failure's code be read afterwards with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BlendFunction pblend, int dwFlags);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll", ExactSpelling = true)]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
