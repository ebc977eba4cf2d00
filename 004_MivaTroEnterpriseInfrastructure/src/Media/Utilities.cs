/*
 * Bit helpers: extracting byte bit fields, unpacking a 16-bit colour, and printing integers as
 * fixed-width binary.
 */
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Media
{
    internal static class Utilities
    {
        internal static int GetBits(byte b, int offset, int count)
        {
            // For b=0xB6, offset 2, count 3: 0xB6>>2 is 45 (101101), and masking with 7 gives 5.
            return (b >> offset) & ((1 << count) - 1);
        }

        /// <summary>
        /// The high bit is alpha (0 or 255), then five bits each of red, green and blue, each
        /// shifted left 3, so 0xFF,0xFF gives 255,248,248,248.
        /// </summary>
        internal static Color GetColorFrom2Bytes(byte highByte, byte lowByte)
        {
            var r = GetBits(highByte, 2, 5) << 3;
            var g = (GetBits(highByte, 0, 2) << 6) + (GetBits(lowByte, 5, 3) << 3);
            var b = GetBits(lowByte, 0, 5) << 3;

            return Color.FromArgb(GetBits(highByte, 7, 1)*255, r, g, b);
        }

        internal static string GetIntBinaryString(int n)
        {
            var b = new char[32];
            var pos = 31;
            var i = 0;

            for (; i < 32; ++i)
            {
                // Bit i lands at index 31-i, so the most significant bit comes first: 5 gives 29
                // zeros then 101.
                b[pos] = (n & (1 << i)) != 0 ? '1' : '0';
                pos--;
            }

            return new string(b);
        }

        internal static string GetInt16BinaryString(short n)
        {
            var b = new char[16];
            var pos = 15;
            var i = 0;

            for (; i < 16; ++i)
            {
                b[pos] = (n & (1 << i)) != 0 ? '1' : '0';
                pos--;
            }

            return new string(b);
        }
    }
}
