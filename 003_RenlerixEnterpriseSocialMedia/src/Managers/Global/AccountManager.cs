/*
 * Keeps a thread-safe registry of accounts, each mapped to the user lists it owns, with one
 * ReaderWriterLockSlim guarding the dictionary and every list inside it. Readers hand back copies,
 * so callers can enumerate after the lock is released. Lists arrive in two ways. Per account,
 * through InsertLists(account, lists), which in online mode also drops lists no longer reported.
 * As a flat batch, where each item is routed to an account found by name and data source type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Workers;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace Renlerix.Enterprise.SocialMedia.Managers.Global
{
    public class AccountManager
    {
        private readonly ApplicationController applicationController;
        /// <summary>
        /// Keyed by Account with the default comparer, so lookups, Contains and Remove all rest on
        /// Account's own equality.
        /// </summary>
        private readonly IDictionary<Account, List<UserList>> accounts;
        private readonly ReaderWriterLockSlim locker;

        public AccountManager(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
            this.locker = new ReaderWriterLockSlim();
            this.accounts = new Dictionary<Account, List<UserList>>();
        }

        public List<Account> Accounts
        {
            get
            {
                try
                {
                    this.locker.EnterReadLock();
                    return this.accounts.Keys.ToList();
                }
                finally
                {
                    this.locker.ExitReadLock();
                }
            }
        }

        public void Add(Account account, List<UserList> lists)
        {
            try
            {
                this.locker.EnterWriteLock();
                // Overwrites any lists already held for this account. The caller's list object
                // itself is stored, and null becomes an empty list.
                this.accounts[account] = lists ?? new List<UserList>();
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        public void Add(IEnumerable<Account> newAccounts)
        {
            try
            {
                this.locker.EnterWriteLock();
                foreach (var account in newAccounts)
                {
                    // Accounts already present keep their existing lists; only new ones get an
                    // empty list.
                    if (!this.accounts.ContainsKey(account))
                        this.accounts[account] = new List<UserList>();
                }
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        public IList<UserList> Get(Account account)
        {
            try
            {
                this.locker.EnterReadLock();
                List<UserList> lists;
                // Returns a copy of the lists; an unknown account gets an empty list that is not
                // stored.
                return this.accounts.TryGetValue(account, out lists) ?
                    lists.ToList() :
                    new List<UserList>();
            }
            finally
            {
                this.locker.ExitReadLock();
            }
        }

        public Account GetAccount(string username, SocialMediaDataSourceType type)
        {
            try
            {
                this.locker.EnterReadLock();
                return GetAccountInner(username, type);
            }
            finally
            {
                this.locker.ExitReadLock();
            }
        }

        public IList<Account> GetAuthenticatedAccountsFor(SocialMediaDataSourceType socialMediaDataSourceType)
        {
            try
            {
                this.locker.EnterReadLock();
                return
                    this.accounts.Select(pair => pair.Key)
                        .Where(a => a.SocialMediaDataSourceType == socialMediaDataSourceType && a.Authenticated)
                        .ToList();
            }
            finally
            {
                this.locker.ExitReadLock();
            }
        }

        public void InsertLists(Account account, IEnumerable<UserList> lists)
        {
            try
            {
                this.locker.EnterWriteLock();

                List<UserList> current;
                // An account not yet registered is added here with an empty list, so this call
                // also registers accounts.
                if (!this.accounts.TryGetValue(account, out current))
                {
                    this.accounts[account] =
                        current = new List<UserList>();
                }

                foreach (var list in lists)
                {
                    // Equality decides duplicates: a matching entry keeps its existing object and
                    // only takes ParentAccount from the incoming one when it has none.
                    if (!current.Contains(list))
                        current.Add(list);
                    else
                    {
                        var data = current.Find(ul => ul.Equals(list));
                        if (!data.HasParentAccount)
                            data.ParentAccount = list.ParentAccount;
                    }
                }

                // Online, the account's lists become exactly the incoming set. Example: held [A,
                // B] with incoming [B, C] gives [A, B, C] after the loop and [B, C] after pruning;
                // offline, A stays. The incoming sequence is enumerated again here, once per held
                // list.
                if (!this.applicationController.OfflineMode)
                    current.RemoveAll(t => !lists.Contains(t));
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        public void InsertLists(IEnumerable<UserList> userLists)
        {
            try
            {
                this.locker.EnterWriteLock();

                foreach (var list in userLists)
                {
                    if (list.HasParentAccount)
                    {
                        var account = GetAccountInner(list.ParentAccount.Name, list.ParentAccount.SocialMediaDataSourceType);
                        // Parents that match no registered account by name (ignoring case) and
                        // data source type are skipped rather than registered.
                        if (account == null) continue;
                        List<UserList> lists;
                        if (!this.accounts.TryGetValue(account, out lists))
                            this.accounts[account] = lists = new List<UserList>();
                        // A clone is stored, not the caller's object, and existing lists are never
                        // replaced or pruned here.
                        if (!lists.Contains(list))
                            lists.Add(list.Clone() as UserList);
                    }
                }
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        public void Remove(Account account)
        {
            try
            {
                this.locker.EnterWriteLock();
                this.accounts.Remove(account);
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }

        private Account GetAccountInner(string username, SocialMediaDataSourceType type)
        {
            // First match wins, and the result is null when none matches. There is no locking
            // here, so every caller must already hold the read or write lock.
            return this.accounts.Keys.FirstOrDefault(a => a.Name.EqualsIgnoreCase(username) && a.SocialMediaDataSourceType == type);
        }

        public void UpdateAccountName(string originalUsername, string username)
        {
            try
            {
                this.locker.EnterWriteLock();

                // Iterates a snapshot because the loop removes and re-adds keys, which would break
                // enumeration of the live dictionary.
                foreach (var pair in this.accounts.ToList())
                {
                    if (pair.Key.Name.EqualsIgnoreCase(originalUsername))
                    {
                        // The key leaves the dictionary before its Name changes and is added back
                        // after, so the entry stays reachable if Account's hash or equality uses
                        // Name. Every account with the old name is renamed, whatever its data
                        // source type.
                        this.accounts.Remove(pair.Key);

                        pair.Key.Name = username;

                        this.accounts[pair.Key] = pair.Value;
                    }
                }
            }
            finally
            {
                this.locker.ExitWriteLock();
            }
        }
    }
}
