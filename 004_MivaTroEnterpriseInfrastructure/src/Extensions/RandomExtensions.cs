using System;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    public static class RandomExtensions
    {
        /// <summary>
        /// One shared instance keeps calls made close together from reusing the same time-based
        /// seed.
        /// </summary>
        private readonly static Random SystemRandom = new Random();

        /// <summary>
        /// The result is from 0 to maxValue - 1, and a negative maxValue throws.
        /// </summary>
        public static int Next(int maxValue)
        {
            return SystemRandom.Next(maxValue);
        }

        public static int Next(int minValue, int maxValue)
        {
            return SystemRandom.Next(minValue, maxValue);
        }

        public static double NextDouble()
        {
            return SystemRandom.NextDouble();
        }

        public static void NextByte(byte[] buffer)
        {
            SystemRandom.NextBytes(buffer);
        }

        public static int Next()
        {
            return SystemRandom.Next();
        }
    }
}
