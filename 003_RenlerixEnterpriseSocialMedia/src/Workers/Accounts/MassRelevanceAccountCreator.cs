/*
 * Adds MassRelevance stream data sources, which need no interactive login. A dialog collects the
 * stream details, and their Nickname becomes the account name. Authentication only records an
 * entry with empty tokens and takes the type's authenticator from ApiController.
 */
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;
using Renlerix.Enterprise.SocialMedia.Workers.Api;


namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class MassRelevanceAccountCreator : IAccountCreator
    {
        private readonly AccountController _accountController;
        private readonly ApiController _apiController;
        private readonly ApplicationController _applicationController;

        public MassRelevanceAccountCreator(ApplicationController applicationController, ApiController apiController, AccountController accountController)
        {
            _applicationController = applicationController;
            _apiController = apiController;
            _accountController = accountController;
        }

        public Objects.Filters.Account AddNewAccount()
        {
            using (var dialog = new MassRelevanceStreamDialog())
            {
                var streamInfo = dialog.PromptForStreamInfo();
                // A cancelled dialog (null stream info) or a nickname already registered returns
                // null, so nothing is added.
                if (streamInfo == null || _accountController.AccountExists(streamInfo.Nickname, SocialMediaDataSourceType.MassRelevance))
                    return null;

                var account = _accountController.AuthenticateAndAddAccount(streamInfo.Nickname, true, SocialMediaDataSourceType.MassRelevance, FilterType.MassRelevance);
                // The stream details are attached after AuthenticateAndAddAccount returns, so they
                // are absent while the account is being registered and authenticated.
                account.DataSourceStreamInfo = streamInfo;
                return account;
            }
        }

        public OAuthManager AuthenticateAccount(string username)
        {
            // No prompt is shown: the account is recorded in the authentication manager with
            // tokens made from an empty string, and ApiController supplies the authenticator
            // without tokens.
            var account = AuthenticatedAccountFactory.Create(username, SocialMediaDataSourceType.MassRelevance);
            var tokens = AuthenticationTokensFactory.Create(string.Empty);
            _applicationController.AccountAuthenticationManager.Add(account, tokens);
            return _apiController.GetAuthenticator(SocialMediaDataSourceType.MassRelevance);        }

        /// <summary>
        /// Stored tokens are used first. With none, the result is null when prompting is off;
        /// otherwise AuthenticateAccount records the empty tokens.
        /// </summary>
        public OAuthManager GetAuthenticator(string username, bool promptForAuthentication)
        {
            var tokens = _applicationController.AccountAuthenticationManager.Get(username, SocialMediaDataSourceType.MassRelevance);
            if (tokens != null)
                return _apiController.GetAuthenticator(tokens, SocialMediaDataSourceType.MassRelevance);
            
            if (!promptForAuthentication)
                return null;

            return AuthenticateAccount(username);
        }
    }
}
