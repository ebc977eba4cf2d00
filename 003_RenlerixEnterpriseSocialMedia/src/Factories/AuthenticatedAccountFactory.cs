/*
 * Builds the AuthenticatedAccount values that serve as lookup keys. The key is made of a username
 * and a data source type, taken either directly or from an Account.
 */
namespace Renlerix.Enterprise.SocialMedia.Factories {

   using Renlerix.Enterprise.SocialMedia.Objects;
   using Renlerix.Enterprise.SocialMedia.Objects.Filters;

   public static class AuthenticatedAccountFactory {

      public static AuthenticatedAccount Create(string username, SocialMediaDataSourceType type) {
         return new AuthenticatedAccount {
            Username = username,
            AccountType = type
         };
      }

      /// <summary>
      /// Delegates to the two-argument overload, so an Account maps to the same key that its Name
      /// and SocialMediaDataSourceType would give.
      /// </summary>
      public static AuthenticatedAccount Create(Account account) {
         return Create(account.Name, account.SocialMediaDataSourceType);
      }
   }
}
