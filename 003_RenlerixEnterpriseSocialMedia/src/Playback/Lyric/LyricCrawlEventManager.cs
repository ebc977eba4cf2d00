/*
 * Hands out distinct event numbers from 100 to 500 inclusive, 401 in all, from one shared
 * synchronized list. Callers give a number back with ReturnEvent so it can be reused.
 */
using MivaTro.Enterprise.Infrastructure.Objects;

namespace Renlerix.Enterprise.SocialMedia.Playback.Lyric
{
    public static class LyricCrawlEventManager
    {
        private const int MaxValue = 500;
        private const int MinValue = 100;

        private static readonly SynchronizedList<int> UsedEventNumbers = new SynchronizedList<int>();
        public static int GetAvailableEvent()
        {
            for ( int number = MinValue ; number <= MaxValue ; number++ )
            {
                if( UsedEventNumbers.TryAdd( number ) )
                {
                    return number;
                }
            }

            // -1 means no number in the range could be added.
            return -1;
        }

        public static void ReturnEvent( int number )
        {
            UsedEventNumbers.Remove( number );
        }
    }
}
