/*
 * Adds Twitter account data sources and authenticates them with a PIN-based OAuth exchange.
 * AddNewAccount prompts for a username, rejects blanks and duplicates and registers through
 * AccountController, which then asks GetAuthenticator for credentials. A fresh login obtains a
 * request token and shows the PIN URL through TwitterAuthenticator. It then trades the PIN for an
 * access token and saves the resulting tokens.
 */
using Renlerix.Enterprise.SocialMedia.Common.Authentication;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Workers.Api;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter;

namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class TwitterAccountCreator : IAccountCreator
    {
        private readonly AccountController _accountController;
        private readonly ApiController _apiController;
        private readonly ApplicationController _applicationController;

        public TwitterAccountCreator(ApplicationController applicationController, ApiController apiController, AccountController accountController)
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
                // A cancelled prompt or a name already registered as a TwitterAccount returns
                // null.
                if(string.IsNullOrEmpty(username) || _accountController.AccountExists(username, SocialMediaDataSourceType.TwitterAccount))
                    return null;

                return _accountController.AuthenticateAndAddAccount(username, true, SocialMediaDataSourceType.TwitterAccount, FilterType.TwitterAccount);
            }
        }

        public OAuthManager AuthenticateAccount(string username)
        {
            // The using block disposes the PIN authenticator on every exit, including the early
            // null returns.
            using (var authenticator = new TwitterAuthenticator())
            {
                // If the API is missing or not a TwitterApi, the method returns null without
                // prompting.
                var api = _apiController.GetApi(SocialMediaDataSourceType.TwitterAccount) as TwitterApi;                
                if (api == null)
                    return null;

                // One OAuthManager carries the state through the request token, PIN URL and access
                // token steps. In OAuth the request token must exist before the authorization URL
                // is built, so this order cannot change.
                var authMgr = api.GetAuthenticator();
                api.AcquireRequestToken(authMgr, username);

                var pin = authenticator.AcquirePin(api.AcquirePinUrl(authMgr, username));
                // An empty PIN, such as from a cancelled prompt, returns null without attempting
                // the exchange. A failed exchange also returns null, and nothing is stored in
                // either case.
                if(string.IsNullOrEmpty(pin) || !api.AcquireAccessToken(authMgr, pin, username))
                    return null;
                
                var account = AuthenticatedAccountFactory.Create(username, SocialMediaDataSourceType.TwitterAccount);
                // The tokens are taken from the OAuthManager only after AcquireAccessToken has
                // succeeded.
                var tokens = AuthenticationTokensFactory.Create(authMgr);
                _applicationController.AccountAuthenticationManager.Add(account, tokens);

                return authMgr;
            }
        }

        /// <summary>
        /// Checks run in order: stored tokens, then null when prompting is off, then the PIN login.
        /// </summary>
        public OAuthManager GetAuthenticator(string username, bool promptForAuthentication)
        {
            var tokens = _applicationController.AccountAuthenticationManager.Get(username, SocialMediaDataSourceType.TwitterAccount);

            if(tokens != null)
                return _apiController.GetAuthenticator(tokens, SocialMediaDataSourceType.TwitterAccount);

            if(!promptForAuthentication)
                return null;

            return AuthenticateAccount(username);
        }
    }
}
