/*
 * Tests inclusive bounds: 5.Between(1, 5) is true, and a minimum above the maximum makes every
 * value false.
 */
namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    public static class Int32Extensions
    {
        public static bool Between(this int value, int minimum, int maximum)
        {
            return (value >= minimum) && (value <= maximum);
        }
    }
}
