/*
 * Creates accounts and returns OAuthManager authenticators by username, optionally prompting the
 * user to authenticate.
 */
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
  public interface IAccountCreator
  {
    Account AddNewAccount();
    OAuthManager AuthenticateAccount(string username);
    OAuthManager GetAuthenticator(string username, bool promptForAuthentication);
  }
}
