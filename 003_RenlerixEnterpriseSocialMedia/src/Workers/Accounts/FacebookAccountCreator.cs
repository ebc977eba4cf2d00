/*
 * Adds Facebook account data sources and obtains authenticators for them. AddNewAccount asks for a
 * username, rejects blanks and duplicates, and hands registration back to AccountController, which
 * then calls GetAuthenticator. Stored tokens are reused when present. Otherwise, if prompting is
 * allowed, an interactive FacebookAuthenticator session runs against the API's authentication URL,
 * and the resulting token is saved in the application's authentication manager.
 */
using Renlerix.Enterprise.SocialMedia.Common.Authentication;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;
using Renlerix.Enterprise.SocialMedia.Workers.Api;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook;


namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class FacebookAccountCreator : IAccountCreator
    {
        private readonly AccountController _accountController;
        private readonly ApiController _apiController;
        private readonly ApplicationController _applicationController;

        public FacebookAccountCreator(ApplicationController applicationController, ApiController apiController, AccountController accountController)
        {
            _applicationController = applicationController;
            _apiController = apiController;
            _accountController = accountController;
        }

        public Objects.Filters.Account AddNewAccount()
        {
            using(var dialog = new AccountCredentialsDialog())
            {
                var username = dialog.PromptForCredentials();
                // A cancelled prompt (null or empty) or an already registered name returns null,
                // so nothing is added.
                if(string.IsNullOrEmpty(username) || _accountController.AccountExists(username, SocialMediaDataSourceType.FacebookAccount))
                    return null;

                return _accountController.AuthenticateAndAddAccount(username, true, SocialMediaDataSourceType.FacebookAccount, FilterType.FacebookAccount);
            }
        }

        public OAuthManager AuthenticateAccount(string username)
        {
            // The using block disposes the authenticator on every exit, including the early null
            // returns.
            using(var authenticator = new FacebookAuthenticator())
            {
                // If the API is missing or not a FacebookAccountApi, the method returns null
                // rather than throwing.
                var api = _apiController.GetApi(SocialMediaDataSourceType.FacebookAccount) as FacebookAccountApi;
                if(api == null)
                    return null;

                authenticator.StartAuthentication(api.AuthenticationUrl);
                // An empty token means the session produced none, so nothing is stored and null is
                // returned.
                if(string.IsNullOrEmpty(authenticator.Token))
                    return null;

                var account = AuthenticatedAccountFactory.Create(username, SocialMediaDataSourceType.FacebookAccount);
                var tokens = AuthenticationTokensFactory.Create(authenticator.Token);

                // The OAuthManager is built from the parsed tokens, and the same tokens are saved
                // so later GetAuthenticator calls can find them without prompting.
                var authMgr = api.GetAuthenticator(tokens.Token, tokens.TokenSecret);
                _applicationController.AccountAuthenticationManager.Add(account, tokens);

                return authMgr;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: stored tokens first, then null when prompting is off, then
        /// an interactive login. An account with saved tokens never sees a login.
        /// </summary>
        public OAuthManager GetAuthenticator(string username, bool promptForAuthentication)
        {
            var tokens = _applicationController.AccountAuthenticationManager.Get(username, SocialMediaDataSourceType.FacebookAccount);
            
            if(tokens != null)
                return _apiController.GetAuthenticator(tokens, SocialMediaDataSourceType.FacebookAccount);

            if(!promptForAuthentication)
                return null;

            return AuthenticateAccount(username);
        }
    }
}
