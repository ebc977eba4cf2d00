/*
 * Maps account keys to their authentication tokens under a reader/writer lock. All writes take the
 * write lock, and lookups take only the read lock. Keys are always built through
 * AuthenticatedAccountFactory from a username and data source type, so an Account and its
 * name/type pair find the same entry. CloneFrom replaces the whole contents, and UpdateAccountName
 * re-keys entries when an account is renamed.
 */
namespace Renlerix.Enterprise.SocialMedia.Managers.Global {

   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Threading;
   using MivaTro.Enterprise.Infrastructure.Extensions;
   using Renlerix.Enterprise.SocialMedia.Factories;
   using Renlerix.Enterprise.SocialMedia.Objects;
   using Renlerix.Enterprise.SocialMedia.Objects.Filters;
   using Renlerix.Enterprise.SocialMedia.Objects.Preservables;

   [Serializable]
   public class AccountAuthenticationManager : IPreservable {

      private readonly IDictionary<AuthenticatedAccount, AuthenticationTokens> _tokens;
      /// <summary>
      /// Guards every access to _tokens. Each method enters inside try and exits in finally, so the
      /// lock is released when the body throws.
      /// </summary>
      [NonSerialized] private readonly ReaderWriterLockSlim locker;

      public AccountAuthenticationManager() {
         _tokens = new Dictionary<AuthenticatedAccount, AuthenticationTokens>();
         locker = new ReaderWriterLockSlim();
      }

      public void Add(AuthenticatedAccount account, AuthenticationTokens token) {
         try {
            locker.EnterWriteLock();
            // Indexer assignment overwrites an existing entry for the same key instead of throwing
            // on a duplicate.
            _tokens[account] = token;
         } finally {
            locker.ExitWriteLock();
         }
      }

      public void CloneFrom(AccountAuthenticationManager manager) {
         try {
            locker.EnterWriteLock();
            // Clears first, so the result holds exactly the source's entries and nothing left over
            // from before.
            _tokens.Clear();
            foreach (var keyValuePair in manager._tokens)
               _tokens[keyValuePair.Key] = keyValuePair.Value;
         } finally {
            locker.ExitWriteLock();
         }
      }

      public AuthenticationTokens Get(string username, SocialMediaDataSourceType type) {
         return Get(AuthenticatedAccountFactory.Create(username, type));
      }

      public AuthenticationTokens Get(Account account) {
         return Get(AuthenticatedAccountFactory.Create(account));
      }

      public void Remove(Account account) {
         try {
            locker.EnterWriteLock();
            _tokens.Remove(AuthenticatedAccountFactory.Create(account));
         } finally {
            locker.ExitWriteLock();
         }
      }

      private AuthenticationTokens Get(AuthenticatedAccount account) {
         try {
            locker.EnterReadLock();
            AuthenticationTokens token;
            // Returns null when the account has no stored tokens, not an exception.
            return _tokens.TryGetValue(account, out token) ? token : null;
         } finally {
            locker.ExitReadLock();
         }
      }

      public void UpdateAccountName(string originalUsername, string username) {
         try {
            locker.EnterWriteLock();
            // Works on a snapshot because the loop removes and re-adds entries. Changing a
            // Dictionary while enumerating it directly throws InvalidOperationException.
            var oldTokens = _tokens.ToList();
            foreach (var accountAndToken in oldTokens)
               if (accountAndToken.Key.Username.EqualsIgnoreCase(originalUsername)) {
                  // The entry is removed while its key still has the old username, then re-added
                  // after the change. This way the dictionary stores it under the key's new state.
                  // Every key whose username matches case-insensitively is moved.
                  _tokens.Remove(accountAndToken.Key);
                  accountAndToken.Key.Username = username;
                  _tokens[accountAndToken.Key] = accountAndToken.Value;
               }
         } finally {
            locker.ExitWriteLock();
         }
      }
   }
}
