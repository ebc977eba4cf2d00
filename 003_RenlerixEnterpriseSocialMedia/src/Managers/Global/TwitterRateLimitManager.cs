/*
 * Tracks the remaining Twitter rate limits per set of authentication tokens. Each update is logged
 * and pushed to the rate-limit statistics view. Initialize must run before Instance is used,
 * because Instance stays null until then. The three Update methods share one path: validate, fetch
 * or create the status for the account's tokens, set one remaining count, then log and refresh the
 * view.
 */
namespace Renlerix.Enterprise.SocialMedia.Managers.Global {

   using System.Linq;
   using MivaTro.Enterprise.Infrastructure.Objects;
   using Renlerix.Enterprise.SocialMedia.Factories;
   using Renlerix.Enterprise.SocialMedia.Objects;
   using Renlerix.Enterprise.SocialMedia.Objects.Filters;
   using Renlerix.Enterprise.SocialMedia.UserInterface.RateLimitStatistics;
   using Renlerix.Enterprise.SocialMedia.Workers;
   using MivaTro.Enterprise.Logging;

   public class TwitterRateLimitManager {

      /// <summary>
      /// Has seven placeholders: {0} is the account name, and each of the three sections takes a
      /// remaining count followed by its total.
      /// </summary>
      private const string LogFormat = "Remaining Twitter refreshes for {0}:\nAccounts: {1} of {2}\nSearch Terms: {3} of {4}\nLists: {5} of {6}";

      private readonly ApplicationController applicationController;
      /// <summary>
      /// Keyed by the token and secret taken from the account's authenticator. Accounts that share
      /// tokens therefore share one status.
      /// </summary>
      private readonly SynchronizedDictionary<AuthenticationTokens,RateLimitStatus> statuses;
      private static TwitterRateLimitManager instance;

      private TwitterRateLimitManager(ApplicationController controller) {
         applicationController = controller;
         statuses = new SynchronizedDictionary<AuthenticationTokens, RateLimitStatus>();
      }

      public static TwitterRateLimitManager Instance {
         get { return instance; }
      }

      public static void Initialize(ApplicationController controller) {
         // Each call replaces the singleton, and counts stored in an earlier instance are lost.
         instance = new TwitterRateLimitManager(controller);
      }

      public void UpdateListLimit(Account account, int newLimit) {
         if (!SanityCheck(account, newLimit))
            return;
         var status = Get(account);
         status.RemainingListLimit = newLimit;
         StatusUpdate(account, status);
      }

      public void UpdateSearchLimit(Account account, int newLimit) {
         if (!SanityCheck(account, newLimit))
            return;
         var status = Get(account);
         status.RemainingSearchLimit = newLimit;
         StatusUpdate(account, status);
      }

      public void UpdateTimelineLimit(Account account, int newLimit) {
         if (!SanityCheck(account, newLimit))
            return;
         var status = Get(account);
         status.RemainingTimelineLimit = newLimit;
         StatusUpdate(account, status);
      }

      private RateLimitStatus Add(AuthenticationTokens tokens, string name) {
         var status = new RateLimitStatus {
            AccountName = name
         };
         statuses.Add(tokens, status);
         return status;
      }

      private RateLimitStatus Get(Account account) {
         // Locking the dictionary itself makes the lookup and the add one step for callers that go
         // through Get. Two threads cannot both add a status for the same tokens.
         lock (statuses) {
            RateLimitStatus status;
            var tokens = AuthenticationTokensFactory.Create(account.Authenticator);
            return statuses.TryGetValue(tokens, out status) ? status : Add(tokens, GetName(account));
         }
      }

      private string GetName(Account account) {
         if (account.SocialMediaDataSourceType == SocialMediaDataSourceType.TwitterList) {
            // A Twitter list account is labelled with the name of the authenticated Twitter
            // account that has the same access token. With no such account it falls back to its
            // own name.
            var t = applicationController.AccountManager.GetAuthenticatedAccountsFor(SocialMediaDataSourceType.TwitterAccount).Where(acc => acc.AccessToken.Equals(account.AccessToken)).FirstOrDefault();
            if(t != null)
               return t.Name;
         }
         return account.Name;
      }

      private void Log(Account account, RateLimitStatus rateLimitStatus) {
         if (!rateLimitStatus.ShouldLog())
            return;
         var message = string.Format(LogFormat, account.Name, rateLimitStatus.RemainingTimelineLimitToString, RateLimitStatus.TotalTimelineLimit, rateLimitStatus.RemainingSearchLimitToString, RateLimitStatus.TotalSearchLimit, rateLimitStatus.RemainingListLimitToString, RateLimitStatus.TotalListLimit);
         LogManager.Log("TwitterRateLimitManager", message, LogLevel.Info);
      }

      private bool SanityCheck(Account account, int newLimit) {
         // Zero is accepted and negative values are rejected. Null or unauthenticated accounts are
         // ignored, so updates for them are silently dropped.
         return account != null && account.Authenticated && newLimit > -1;
      }

      private void StatusUpdate(Account account, RateLimitStatus rateLimitStatus) {
         // Logging is skipped whenever the status's ShouldLog returns false, but the view update
         // always happens.
         Log(account, rateLimitStatus);
         RateLimitStatisticsViewController.Instance.UpdateData(rateLimitStatus);
      }
   }
}
