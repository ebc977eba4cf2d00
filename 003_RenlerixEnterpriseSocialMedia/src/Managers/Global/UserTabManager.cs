/*
 * Associates each tab page in the UI with its UserTab model under a reader/writer lock. Pages and
 * Tabs return snapshot copies. Tabs are looked up by the username in their general options, which
 * doubles as the tab name. Adding a page also sets its Tag and refresh controls. UpdateTab and
 * UpdateTabNameReferences push name and option changes back out to the page and to other tabs'
 * playback settings.
 */
namespace Renlerix.Enterprise.SocialMedia.Managers.Global {

   using System.Collections.Generic;
   using System.Linq;
   using System.Threading;
   using MivaTro.Enterprise.Infrastructure.Extensions;
   using Renlerix.Enterprise.SocialMedia.Objects;
   using Renlerix.Enterprise.SocialMedia.Properties;
   using Renlerix.Enterprise.SocialMedia.UserInterface;
   using Renlerix.Enterprise.SocialMedia.UserInterface.NewTab;

   public class UserTabManager {
      
      private readonly ReaderWriterLockSlim locker;
      private readonly IDictionary<UserTabPage, UserTab> tabs;

      public UserTabManager() {
         locker = new ReaderWriterLockSlim();
         tabs = new Dictionary<UserTabPage, UserTab>();
      }

      public IEnumerable<UserTabPage> Pages {
         get {
            try {
               locker.EnterReadLock();
               return tabs.Keys.ToList();
            } finally {
               locker.ExitReadLock();
            }
         }
      }

      public IEnumerable<UserTab> Tabs {
         get {
            try {
               locker.EnterReadLock();
               return tabs.Values.ToList();
            } finally {
               locker.ExitReadLock();
            }
         }
      }

      /// <summary>
      /// The page is configured before the lock is taken, so UI work does not run while holding the
      /// write lock. Dictionary.Add throws if the page is already registered.
      /// </summary>
      public void AddExisting(UserTabPage view, UserTab tab) {
         try {
            view.Tag = tab;
            view.SetRefreshControls(tab.GeneralOptions);
            locker.EnterWriteLock();
            tabs.Add(view, tab);
         } finally {
            locker.ExitWriteLock();
         }
      }

      /// <summary>
      /// Copies the five option groups chosen in the new-tab result into a fresh UserTab. It then
      /// registers it exactly as AddExisting does and returns the model.
      /// </summary>
      public UserTab CreateAndAdd(UserTabPage view, NewTabResult result) {
         try {
            var tab = new UserTab {
               GeneralOptions = result.GeneralOptions,
               OutputOptions = result.OutputOptions,
               InputOptions = result.InputOptions,
               PlaybackOptions = result.PlaybackOptions,
               QuaveZaOptions = result.QuaveZaOptions
            };
            view.Tag = tab;
            view.SetRefreshControls(tab.GeneralOptions);
            locker.EnterWriteLock();
            tabs.Add(view, tab);
            return tab;
         } finally {
            locker.ExitWriteLock();
         }
      }

      public UserTab FindTab(string tabName) {
         try {
            locker.EnterReadLock();
            return FindTabInner(tabName);
         } finally {
            locker.ExitReadLock();
         }
      }

      public UserTab Get(UserTabPage view) {
         try {
            locker.EnterReadLock();
            UserTab tab;
            return tabs.TryGetValue(view, out tab) ? tab : null;
         } finally {
            locker.ExitReadLock();
         }
      }

      /// <summary>
      /// Starts at 1 and counts up until the formatted name matches no tab's username ignoring
      /// case, so the lowest free number is used. Example: with names for 1 and 3 taken, 2 is
      /// returned. Each check re-reads Tabs, taking the read lock once per attempt.
      /// </summary>
      public string GetNextTabName() {
         var startNumber = 1;
         var startName = Resources.TabStartName;
         while (Tabs.FirstOrDefault(tab => tab.GeneralOptions.Username.ToLower().Equals(string.Format(startName, startNumber).ToLower())) != null)
            startNumber++;
         return string.Format(startName, startNumber);
      }

      public UserTabPage GetPage(UserTab tab) {
         try {
            locker.EnterReadLock();
            // Returns null for a null tab and when no page's tab has the same username. This match
            // is case-sensitive, unlike FindTab.
            if (null == tab) return null;
            foreach (var pair in tabs.Where(pair => pair.Value.GeneralOptions.Username.Equals(tab.GeneralOptions.Username)))
               return pair.Key;
            return null;
         } finally {
            locker.ExitReadLock();
         }
      }

      public void Remove(UserTabPage view) {
         try {
            locker.EnterWriteLock();
            tabs.Remove(view);
         } finally {
            locker.ExitWriteLock();
         }
      }

      public bool TabExists(string tabName) {
         try {
            locker.EnterReadLock();
            return FindTabInner(tabName) != null;
         } finally {
            locker.ExitReadLock();
         }
      }

      /// <summary>
      /// Looks the page up by the tab's current username, then updates its caption. It rewrites all
      /// posts and points the file watcher at the username and working directory. A full refresh
      /// runs only when asked.
      /// </summary>
      public void UpdateTab(UserTab tab, bool needsRefreshing) {
         var view = GetPage(tab);
         view.SetText(tab.GeneralOptions.Username);
         view.Controller.WriteAllPosts();
         view.WatcherFilter = tab.GeneralOptions.Username;
         view.WatcherPath = tab.GeneralOptions.WorkingDirectory;
         if (needsRefreshing)
            view.Controller.Refresh();
      }

      /// <summary>
      /// Callers must hold at least the read lock. Returns the first tab whose username matches
      /// ignoring case, or null.
      /// </summary>
      private UserTab FindTabInner(string tabName) {
         return tabs.Values.FirstOrDefault(pair => pair.GeneralOptions.Username.EqualsIgnoreCase(tabName));
      }

      /// <summary>
      /// Retargets every tab whose playback points at the renamed tab, so the link survives the
      /// rename. It iterates a snapshot from Tabs, and the option changes are made outside the
      /// lock.
      /// </summary>
      public void UpdateTabNameReferences(string originalUsername, string username) {
         foreach (var tab in Tabs) {
            if (tab.PlaybackOptions.NextTabName.EqualsIgnoreCase(originalUsername))
               tab.PlaybackOptions.NextTabName = username;
         }
      }
   }
}
