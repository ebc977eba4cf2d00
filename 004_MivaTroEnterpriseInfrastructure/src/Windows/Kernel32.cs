/*
 * Declares two kernel32 imports. GetTickCount64 gives milliseconds since system start in 64 bits,
 * so it does not wrap the way the 32-bit count does.
 */
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.Windows
{
    /// <summary>
    /// Calls into kernel32.dll.
    /// </summary>
    public static class Kernel32
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool WriteProfileString(string lpAppName, string lpKeyName, string lpString);

        [DllImport("kernel32.dll")]
        public static extern ulong GetTickCount64();
    }
}
