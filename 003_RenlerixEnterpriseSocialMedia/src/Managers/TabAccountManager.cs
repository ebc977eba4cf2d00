/*
 * Keeps a list of accounts for each tab. A reader-writer lock guards the tab-to-list dictionary,
 * and each list is guarded by locking on the list object itself. Public methods first fetch or
 * create the tab's list under the dictionary lock and release it. They then lock that list while
 * merging, pruning or copying entries. Each merge first loads an authenticator from the
 * application controller for every incoming account. Renaming walks every tab, changes matching
 * names both in the tab's input options and in the stored list, and has the tab's page controller
 * write its posts when anything changed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using MivaTro.Enterprise.Infrastructure.Extensions;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.Managers
{
    public class TabAccountManager
    {
        /// <summary>
        /// Maps each tab to its account list; locker guards the dictionary, while each list is
        /// guarded by locking on the list instance.
        /// </summary>
        private readonly IDictionary<UserTab, List<Account>> accounts;
        private readonly ApplicationController applicationController;

        private readonly ReaderWriterLockSlim locker;

        public TabAccountManager(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
            locker = new ReaderWriterLockSlim();
            accounts = new Dictionary<UserTab, List<Account>>();
        }

        /// <summary>
        /// Makes the tab's list match newAccounts. For example, stored [A, B] merged with [B, C]
        /// first becomes [A, B, C], with B's Posts copied from the incoming B. The prune then drops
        /// A, leaving [B, C].
        /// </summary>
        public void AddAccounts(UserTab tab, List<Account> newAccounts)
        {
            var currentAccounts = AddList(tab);

            // Insert and prune run under one list lock, so Get, which takes the same lock, never
            // sees the list between the two steps.
            lock (currentAccounts)
            {
                InsertAccounts(currentAccounts, newAccounts, true);
                RemoveExtra(currentAccounts, newAccounts);
            }
        }

        /// <summary>
        /// Returns a copy taken under the list lock, so callers can enumerate it freely; an unknown
        /// tab yields an empty list and is not added to the dictionary.
        /// </summary>
        public List<Account> Get(UserTab tab)
        {
            var list = GetList(tab);

            lock (list)
            {
                return list.ToList();
            }
        }

        /// <summary>
        /// Adds missing accounts and copies Posts onto stored accounts equal to incoming ones, but
        /// never removes anything.
        /// </summary>
        public void InsertAccountsReplacePosts(UserTab userTab, IEnumerable<Account> newAccounts)
        {
            var currentAccounts = AddList(userTab);

            lock (currentAccounts)
            {
                InsertAccounts(currentAccounts, newAccounts, true);
            }
        }

        /// <summary>
        /// Adds only accounts not already stored; stored accounts keep their Posts.
        /// </summary>
        public void InsertNewAccounts(UserTab tab, IEnumerable<Account> newAccounts)
        {
            var currentList = AddList(tab);

            lock (currentList)
            {
                InsertAccounts(currentList, newAccounts, false);
            }
        }

        public void Remove(UserTab tab)
        {
            try
            {
                locker.EnterWriteLock();

                accounts.Remove(tab);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// For an unknown tab GetList hands back a fresh empty list, so nothing is pruned and no
        /// entry is created.
        /// </summary>
        public void RemoveExtra(UserTab tab, List<Account> newAccounts)
        {
            var accountsList = GetList(tab);

            lock (accountsList)
            {
                RemoveExtra(accountsList, newAccounts);
            }
        }

        /// <summary>
        /// Reloads the authenticator of every stored account equal to the given one, across all
        /// tabs; the read lock is held while each per-tab list is locked in turn.
        /// </summary>
        public void UpdateAuthentication(Account account)
        {
            try
            {
                locker.EnterReadLock();

                foreach (var newAccounts in accounts.Values)
                {
                    lock (newAccounts)
                    {
                        foreach (var acc in newAccounts.Where(acc => acc.Equals(account)))
                        {
                            LoadAuthenticator(acc);
                        }
                    }
                }

            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        #region helpers

        /// <summary>
        /// Get-or-create runs under the write lock, so two callers asking for the same new tab
        /// receive the same list instance, which they then lock after this lock is released.
        /// </summary>
        private List<Account> AddList(UserTab tab)
        {
            try
            {
                locker.EnterWriteLock();

                List<Account> list;
                if (!accounts.TryGetValue(tab, out list))
                {
                    accounts[tab] = list = new List<Account>();
                }
                return list;
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Read-only lookup; a missing tab gets a throwaway empty list that callers can still lock
        /// and read.
        /// </summary>
        private List<Account> GetList(UserTab tab)
        {
            try
            {
                locker.EnterReadLock();

                List<Account> list;
                return accounts.TryGetValue(tab, out list) ? list : new List<Account>();
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        /// <summary>
        /// Contains and Find use account equality to decide whether an account is new. The incoming
        /// account always gets its authenticator loaded first, but for a match only Posts is copied
        /// onto the stored instance, and only when replacePosts is true.
        /// </summary>
        private void InsertAccounts(List<Account> currentList, IEnumerable<Account> newAccounts, bool replacePosts)
        {
            foreach (var account in newAccounts)
            {
                LoadAuthenticator(account);

                if (!currentList.Contains(account))
                {
                    currentList.Add(account);
                }
                else if (replacePosts)
                {
                    currentList.Find(acc => acc.Equals(account)).Posts = account.Posts;
                }
            }
        }

        /// <summary>
        /// Looks the authenticator up by account name and data source type through the account
        /// controller and overwrites the account's current one.
        /// </summary>
        private void LoadAuthenticator(Account account)
        {
            account.Authenticator = applicationController.AccountController.GetAuthenticator(account.Name, false, account.SocialMediaDataSourceType);
        }

        /// <summary>
        /// Keeps only entries that newAccounts contains by equality; an empty newAccounts clears
        /// the list.
        /// </summary>
        private void RemoveExtra(List<Account> currentList, List<Account> newAccounts)
        {
            currentList.RemoveAll(t => !newAccounts.Contains(t));
        }

        /// <summary>
        /// Names match case-insensitively, so renaming "Bob" also renames a stored "bob".
        /// Input-option accounts are changed outside the list lock, and stored accounts inside it.
        /// </summary>
        public void UpdateAccountName(string originalUsername,string username)
        {
            try
            {
                locker.EnterReadLock();

                foreach (var accountTabPair in accounts)
                {
                    // Tracked per tab so that WriteAllPosts runs only for tabs where at least one
                    // name changed.
                    bool isChanged = false;
                    //Input options
                    foreach (var account in accountTabPair.Key.InputOptions.Accounts.Where(account => account.Name.EqualsIgnoreCase(originalUsername)))
                    {
                        isChanged = true;
                        account.Name = username;
                    }
                    //Post accounts
                    lock (accountTabPair.Value)
                    {
                        foreach (var account in accountTabPair.Value.Where(account => account.Name.EqualsIgnoreCase(originalUsername)))
                        {
                            isChanged = true;
                            account.Name = username;
                        }
                    }
                    if (isChanged)
                    {
                        //Write posts
                        applicationController.UserTabManager.GetPage(accountTabPair.Key).Controller.WriteAllPosts();
                    }
                }
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        #endregion
    }
}
