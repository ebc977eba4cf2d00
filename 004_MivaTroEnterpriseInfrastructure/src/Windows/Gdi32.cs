/*
 * Declares gdi32 imports. GetDefaultLogFont copies the stock GUI font's description into a LogFont
 * through GetObject.
 */
using System;
using System.Runtime.InteropServices;
using MivaTro.Enterprise.Infrastructure.Windows.FontManager;

namespace MivaTro.Enterprise.Infrastructure.Windows
{
    /// <summary>
    /// Calls into gdi32.dll.
    /// </summary>
    public static class Gdi32
    {
        private const int DEFAULT_GUI_FONT = 17;

        /// <summary>
        /// Returns the number of fonts added, or 0 on failure.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern int AddFontResource(string lpszFilename);

        [DllImport("gdi32.dll")]
        private static extern IntPtr GetStockObject(int fnObject);

        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        private static extern int GetObject(IntPtr hgdiobj, int cbBuffer, ref LogFont lpvObject);

        /// <summary>
        /// The LOGFONT of the stock GUI font.
        /// </summary>
        public static LogFont GetDefaultLogFont()
        {
            var logFont = new LogFont();
            // GetObject's result is not checked, so if it fails the zero-initialized LogFont is
            // returned. A stock object is not deleted afterwards.
            GetObject(GetStockObject(DEFAULT_GUI_FONT), Marshal.SizeOf(typeof(LogFont)), ref logFont);
            return logFont;
        }
    }
}
