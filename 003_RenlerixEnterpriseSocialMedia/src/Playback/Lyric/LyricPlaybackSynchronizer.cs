using System.Linq;
using System.Threading;
using MivaTro.Enterprise.Infrastructure.Objects;

namespace Renlerix.Enterprise.SocialMedia.Playback.Lyric
{
    /// <summary>
    /// Process-wide registry of the Lyric controllers currently playing, used to allow one playback
    /// per device.
    /// </summary>
    public class LyricPlaybackSynchronizer
    {
        private readonly SynchronizedList<LyricPlaybackController> currentlyPlayingControllers;

        private static LyricPlaybackSynchronizer instance;

        private LyricPlaybackSynchronizer()
        {
            currentlyPlayingControllers = new SynchronizedList<LyricPlaybackController>();
        }

        public static LyricPlaybackSynchronizer Instance
        {
            // Created lazily on first use.
            get { return instance ?? (instance = new LyricPlaybackSynchronizer()); }
        }

        /// <summary>
        /// Adds the controller to the list of playing controllers.
        /// If there is already a controller for the same device, it is stopped.
        /// </summary>
        public void PlaybackStarting(LyricPlaybackController controller)
        {
            // Controllers count as similar when their devices are equal.
            var similar = FindSimilar(controller);
            if (similar != null && similar != controller)
            {
                // Stops the other controller manually and joins its stop thread, then sleeps two
                // more seconds before this one takes the device.
                similar.StopPlay(true, true);
                // Wait
                Thread.Sleep(2000);
            }
            TryAdd(controller);
        }

        /// <summary>
        /// Removes the controller from the list of playing controllers.
        /// </summary>
        public void PlaybackStopping(LyricPlaybackController controller)
        {
            // Removes only when this controller is the one registered for its device, so a newer
            // playback's entry is kept.
            if (FindSimilar(controller) == controller)
            {
                currentlyPlayingControllers.Remove(controller);
            }
        }

        /// <summary>
        /// Tries to add the controller to the currentlyPlaying list.
        /// </summary>
        private void TryAdd(LyricPlaybackController controller)
        {
            if (!currentlyPlayingControllers.Contains(controller))
            {
                currentlyPlayingControllers.Add(controller);
            }
        }

        /// <summary>
        /// Finds a similar controller.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <returns>The similar controller.</returns>
        private LyricPlaybackController FindSimilar(LyricPlaybackController controller)
        {
            return currentlyPlayingControllers.FirstOrDefault(c => c.Device.Equals(controller.Device));
        }
    }
}
