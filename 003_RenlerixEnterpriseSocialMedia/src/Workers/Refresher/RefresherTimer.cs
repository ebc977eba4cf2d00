using System.Timers;
using MivaTro.Enterprise.Logging;
using Renlerix.Enterprise.SocialMedia.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher
{
    /// <summary>
    /// Periodically asks the page controller to refresh while AutoRefresh is on; System.Timers
    /// raises Elapsed on a pool thread.
    /// </summary>
    public class RefresherTimer
    {
        private readonly UserTabPageController parentController;
        private readonly System.Timers.Timer refresher;

        public RefresherTimer(UserTabPageController parentController)
        {
            this.parentController = parentController;
            refresher = new System.Timers.Timer();
            refresher.Elapsed += TimerElapsed;
        }

        public int RefreshTime { private get; set; }
        public bool AutoRefresh { private get; set; }


        public void Start()
        {
            // RefreshTime is in seconds; 30 gives an interval of 30000 ms. Zero or a negative
            // value makes the Interval setter throw.
            refresher.Interval = RefreshTime*1000;
            refresher.Start();
        }

        public void Restart()
        {
            Stop();
            if (AutoRefresh) Start();
        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            // If auto refresh was switched off while the timer ran, the next tick stops it instead
            // of refreshing.
            if (AutoRefresh)
            {
                LogManager.Log("RefresherTimer",
                    string.Format("An automatic refresh has occured because the refresh timer has expired after {0} seconds.",
                        RefreshTime), LogLevel.Info);
                parentController.Refresh();
            }
            else Stop();
        }

        //Because the timer is started after the refresh occurs, it is possible that a manual refresh will since the timer
        //cannot be stopped preemptively unless the Stop() is used, so we have to always include a stop if the timer is
        //manually refreshed. 
        public void Stop()
        {
            refresher.Stop();
        }
    }
}
