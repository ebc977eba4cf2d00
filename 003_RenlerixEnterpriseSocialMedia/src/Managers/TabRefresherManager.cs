/*
 * Keeps one refresher timer per tab behind a reader-writer lock. Applying settings sets the
 * auto-refresh flag and refresh time and then restarts the timer. Removing a tab stops its timer
 * before dropping the entry, and tabs without a timer are ignored by both operations.
 */
using System.Collections.Generic;
using System.Threading;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Workers.Refresher;

namespace Renlerix.Enterprise.SocialMedia.Managers
{
    public class TabRefresherManager
    {
        private readonly ReaderWriterLockSlim locker;
        /// <summary>
        /// Only reached through locker; Get performs the raw lookup and expects the caller to hold
        /// the lock.
        /// </summary>
        private readonly IDictionary<UserTab, RefresherTimer> timers;

        public TabRefresherManager()
        {
            locker = new ReaderWriterLockSlim();

            timers = new Dictionary<UserTab, RefresherTimer>();
        }

        /// <summary>
        /// Overwrites any timer already stored for the tab.
        /// </summary>
        public void Add(UserTab tab, RefresherTimer timer)
        {
            try
            {
                locker.EnterWriteLock();

                timers[tab] = timer;
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// The timer is changed under the read lock, so several tabs can be reconfigured at once;
        /// time is passed through unchanged.
        /// </summary>
        public void ApplyTimerSettings(UserTab tab, bool refresh, int time)
        {
            try
            {
                locker.EnterReadLock();

                var timer = Get(tab);
                if (timer == null) return;

                timer.AutoRefresh = refresh;
                timer.RefreshTime = time;
                timer.Restart();
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        /// <summary>
        /// The timer is stopped before its entry is removed; an unknown tab returns early without
        /// effect.
        /// </summary>
        public void Remove(UserTab tab)
        {
            try
            {
                locker.EnterWriteLock();

                var timer = Get(tab);
                if (timer == null) return;

                timer.Stop();
                timers.Remove(tab);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Returns null for unknown tabs; callers must hold locker.
        /// </summary>
        private RefresherTimer Get(UserTab tab)
        {
            RefresherTimer timer;
            if (!timers.TryGetValue(tab, out timer))
            {
                return null;
            }
            return timer;
        }
    }
}
