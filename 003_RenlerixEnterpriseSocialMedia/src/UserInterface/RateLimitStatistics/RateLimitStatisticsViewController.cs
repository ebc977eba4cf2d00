using System;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.RateLimitStatistics
{
    /// <summary>
    /// Single controller of the rate-limit window, created once by Initialize on the UI thread.
    /// Updates come from refresh threads and are passed to the window's thread.
    /// </summary>
    public class RateLimitStatisticsViewController
    {
        private static RateLimitStatisticsViewController instance;

        private readonly MainWindow mainWindow;
        private readonly RateLimitStatisticsView view;

        private RateLimitStatisticsViewController(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
            view = new RateLimitStatisticsView();
            // The handle is made here, on the UI thread, so InvokeRequired is right for updates
            // that arrive before the window is first shown.
            var handle = view.Handle;
        }

        public static RateLimitStatisticsViewController Instance
        {
            get { return instance; }
        }

        public static void Initialize(MainWindow mainWindow)
        {
            instance = new RateLimitStatisticsViewController(mainWindow);
        }

        public void Show()
        {
            if (!view.Visible)
                view.Show(mainWindow);
            view.Activate();
        }

        public void Hide()
        {
            view.Hide();
        }

        public bool HasFocus()
        {
            return view.ContainsFocus;
        }

        public void UpdateData(RateLimitStatus status)
        {
            if (view.InvokeRequired)
            {
                view.BeginInvoke(new Action<RateLimitStatus>(UpdateData), status);
                return;
            }

            view.UpdateStatus(status);
        }
    }
}
