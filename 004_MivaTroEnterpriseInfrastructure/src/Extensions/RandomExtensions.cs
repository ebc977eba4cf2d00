/*
 * Process-wide random numbers from one shared System.Random; every call locks it because Random is
 * not safe for concurrent use.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    public static class RandomExtensions
    {
        private readonly static Random SystemRandom = new Random();

        /// <summary>
        /// Returns 0 up to maxValue - 1; Random.Next throws for a negative maxValue.
        /// </summary>
        public static int Next(int maxValue)
        {
            lock (SystemRandom) { return SystemRandom.Next(maxValue); }
        }

        public static int Next(int minValue, int maxValue)
        {
            lock (SystemRandom) { return SystemRandom.Next(minValue, maxValue); }
        }

        public static double NextDouble()
        {
            lock (SystemRandom) { return SystemRandom.NextDouble(); }
        }

        public static void NextByte(byte[] buffer)
        {
            lock (SystemRandom) { SystemRandom.NextBytes(buffer); }
        }

        public static int Next()
        {
            lock (SystemRandom) { return SystemRandom.Next(); }
        }
    }
}
