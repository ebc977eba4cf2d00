/*
 * Periodically cleans the stored image and video files while the auto-clean playback option is on.
 * Start reads the options and re-arms a repeating timer at the configured number of hours, so
 * calling it again after the options change replaces the previous schedule. Start and the timer
 * handler both lock this instance, so reconfiguring waits for a cleaning run in progress.
 */
using System;
using System.Timers;

namespace Renlerix.Enterprise.SocialMedia.Workers
{
    public class ImageCleaner
    {
        private readonly ApplicationController _applicationController;
        private readonly Timer _timer;

        public ImageCleaner(ApplicationController applicationController)
        {
            _applicationController = applicationController;

            _timer = new Timer
                     {
                         AutoReset = true
                     };
        }

        public void Start()
        {
            lock (this)
            {
                if (_timer.Enabled)
                {
                    // Detaching before restarting keeps a second Start from adding a duplicate
                    // handler.
                    _timer.Elapsed -= OnTimerElapsed;
                    _timer.Stop();
                }

                if (_applicationController.MainController.GlobalOptions.Playback.AutoCleanImageRepository)
                {
                    // The option is in hours, so an interval of 6 becomes 21,600,000 ms.
                    _timer.Interval = TimeSpan.FromHours(_applicationController.MainController.GlobalOptions.Playback.AutoCleanImageRepositoryInterval).TotalMilliseconds;
                    _timer.Elapsed += OnTimerElapsed;
                    _timer.Start();
                }
            }
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            lock (this)
            {
                _applicationController.ImageIo.CleanImageFiles(true);
                _applicationController.VideoIo.CleanVideoFiles(true);
            }
        }
    }
}
