/*
 * Keeps one playback device per tab and substitutes a shared placeholder device whenever none is
 * set. A reader-writer lock guards the dictionary, and all lookups go through GetInner while that
 * lock is held. Assigning a different device stops the tab page's playback after the lock is
 * released. Removing a device resets every tab that used it to the placeholder, both in the
 * dictionary and in the tab's playback options.
 */
using System;
using System.Linq;
using System.Threading;
using Renlerix.Enterprise.Automation.Devices;
using MivaTro.Enterprise.Infrastructure.Objects;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Playback;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.Managers
{
    public class TabDeviceManager
    {
        /// <summary>
        /// Static placeholder that each constructed manager replaces; it is returned for null or
        /// unknown tabs and stored in place of null or removed devices.
        /// </summary>
        public static Device NullDevice;

        private readonly ApplicationController applicationController;
        private readonly SynchronizedDictionary<UserTab, Device> devices;
        private readonly ReaderWriterLockSlim locker;

        public TabDeviceManager(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
            locker = new ReaderWriterLockSlim();
            devices = new SynchronizedDictionary<UserTab, Device>();
            NullDevice = new NullDevice { Name = Resources.PleaseCreateDevice };
        }

        /// <summary>
        /// Returns early, without stopping playback, only when a non-null device equals the tab's
        /// current one.
        /// </summary>
        public void Add(UserTab tab, Device device)
        {
            try
            {
                locker.EnterWriteLock();

                var current = GetInner(tab);

                // A null device skips this check, so passing null always stores the placeholder
                // and stops playback, even if the tab already had the placeholder.
                if (device != null && device.Equals(current)) return;

                devices[tab] = device ?? NullDevice;
            }
            finally
            {
                locker.ExitWriteLock();
            }

            // Runs after the write lock is released; a tab with no page skips the playback stop.
            var page = applicationController.UserTabManager.GetPage(tab);
            if (page == null) return;

            page.Controller.StopPlayback(true);
        }

        public Device Get(UserTab tab)
        {
            try
            {
                locker.EnterReadLock();

                return GetInner(tab);
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        public void Remove(UserTab tab)
        {
            try
            {
                locker.EnterWriteLock();

                devices.Remove(tab);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Matching tabs are copied into a list with ToList first, so the dictionary is not
        /// modified while it is being enumerated.
        /// </summary>
        public void RemoveDeviceFromTabs(Device device)
        {
            try
            {
                locker.EnterWriteLock();

                foreach (var tab in devices.Where(pair => pair.Value.Equals(device)).Select(pair => pair.Key).ToList())
                {
                    devices[tab] = NullDevice;
                    tab.PlaybackOptions.Device = NullDevice;
                }
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Callers must already hold locker; a null tab returns the placeholder without a lookup.
        /// </summary>
        private Device GetInner(UserTab tab)
        {
            if (tab == null) return NullDevice;

            Device device;
            if (!devices.TryGetValue(tab, out device))
            {
                return NullDevice;
            }

            return device;
        }
    }
}
