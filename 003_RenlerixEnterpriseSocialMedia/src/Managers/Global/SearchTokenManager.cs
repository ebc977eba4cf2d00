/*
 * Holds the search tokens, where names are unique ignoring case, behind a reader/writer lock. Adds
 * skip any token whose name is already present. Removal and rename match by name rather than by
 * reference. GetAll hands out a copy of the list.
 */
namespace Renlerix.Enterprise.SocialMedia.Managers.Global {

   using System.Collections.Generic;
   using System.Linq;
   using System.Threading;
   using MivaTro.Enterprise.Infrastructure.Extensions;
   using Renlerix.Enterprise.SocialMedia.Objects.Filters;

   public class SearchTokenManager {
      
      private readonly ReaderWriterLockSlim locker;
      private readonly IList<SearchToken> tokens;

      public SearchTokenManager() {
         locker = new ReaderWriterLockSlim();
         tokens = new List<SearchToken>();
      }

      public void Add(SearchToken token) {
         try {
            locker.EnterWriteLock();
            AddInner(token);
         } finally {
            locker.ExitWriteLock();
         }
      }

      /// <summary>
      /// The whole batch is added under one write lock, so readers see all or none of it.
      /// Duplicates within the batch are also skipped, because each token is checked against the
      /// list as it grows.
      /// </summary>
      public void Add(IEnumerable<SearchToken> searchTokens) {
         try {
            locker.EnterWriteLock();
            foreach (var token in searchTokens)
               AddInner(token);
         } finally {
            locker.ExitWriteLock();
         }
      }

      public IList<SearchToken> GetAll() {
         try {
            locker.EnterReadLock();
            return tokens.ToList();
         } finally {
            locker.ExitReadLock();
         }
      }

      public void Remove(SearchToken token) {
         try {
            locker.EnterWriteLock();
            // When no name matches, FirstOrDefault yields null, and removing null from the list
            // leaves it unchanged.
            tokens.Remove(tokens.FirstOrDefault(i => i.Name.EqualsIgnoreCase(token.Name)));
         } finally {
            locker.ExitWriteLock();
         }
      }

      public void Rename(string oldName, string newName) {
         try {
            locker.EnterReadLock();
            // Changes the Name of every token whose name matches oldName ignoring case. The tokens
            // stay in place in the list.
            foreach (var token in tokens.Where(i => i.Name.EqualsIgnoreCase(oldName)))
               token.Name = newName;
         } finally {
            locker.ExitReadLock();
         }
      }

      /// <summary>
      /// Callers must already hold the write lock. The first token with a given name wins, and
      /// later ones are dropped silently.
      /// </summary>
      private void AddInner(SearchToken token) {
         if (tokens.Any(i => i.Name.EqualsIgnoreCase(token.Name)))
            return;
         tokens.Add(token);
      }
   }
}
