/*
 * Builds AuthenticationTokens values, either from a bare token or from an OAuthManager's token
 * pair. Both public overloads go through one private constructor helper, so the two fields are
 * always set together.
 */
namespace Renlerix.Enterprise.SocialMedia.Factories {

   using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
   using Renlerix.Enterprise.SocialMedia.Objects;

   public static class AuthenticationTokensFactory {

      public static AuthenticationTokens Create(string token) {
         // A lone token is stored with an empty secret rather than null, so callers reading
         // TokenSecret get a string.
         return Create(token, string.Empty);
      }

      public static AuthenticationTokens Create(OAuthManager authenticator) {
         return Create(authenticator.Token, authenticator.TokenSecret);
      }

      private static AuthenticationTokens Create(string token, string tokenSecret) {
         return new AuthenticationTokens {
            Token = token,
            TokenSecret = tokenSecret
         };
      }
   }
}
