/*
 * Makes scene loads wait per device: a controller registers while it loads, and another controller
 * about to load polls every two seconds until no other registered controller shares its Device.
 * One lazily created instance is shared by all controllers. Each StartLoading needs a matching
 * FinishLoading, or waiters on that device keep polling.
 */
using System.Linq;
using System.Threading;
using MivaTro.Enterprise.Infrastructure.Objects;

namespace Renlerix.Enterprise.SocialMedia.Playback.ChannelBox
{
    public class ChannelBoxLoadSynchronizer
    {
        private readonly SynchronizedList<ChannelBoxPlaybackController> currentlyLoading;

        private static ChannelBoxLoadSynchronizer instance;

        private ChannelBoxLoadSynchronizer()
        {
            currentlyLoading = new SynchronizedList<ChannelBoxPlaybackController>();
        }

        public static ChannelBoxLoadSynchronizer Instance
        {
            get { return instance ?? (instance = new ChannelBoxLoadSynchronizer()); }
        }

        public void BlockUntilOthersFinishLoading(ChannelBoxPlaybackController controller)
        {
            // With nothing registered there is nothing to wait for.
            if (currentlyLoading.Count == 0)
                return;

            // Controllers on other devices are ignored, and ReferenceEquals keeps a controller
            // from waiting on its own entry.
            while (currentlyLoading.Any(
                item => item.Device.Equals(controller.Device) && !ReferenceEquals(item, controller)))
                Thread.Sleep(2000);
        }

        public void FinishLoading(ChannelBoxPlaybackController controller)
        {
            currentlyLoading.Remove(controller);
        }

        public void StartLoading(ChannelBoxPlaybackController controller)
        {
            currentlyLoading.Add(controller);
        }
    }
}
