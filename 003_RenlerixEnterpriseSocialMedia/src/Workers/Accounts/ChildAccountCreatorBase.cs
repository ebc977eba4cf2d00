/*
 * Adds an account of a child source type: a dialog is offered the authenticated accounts of the
 * parent type, and the account the user picks there is authenticated and registered. AddNewAccount
 * keeps the dialog result in _listInfo only until it returns. During that window
 * AuthenticateAccount takes its authenticator from that result; at any other time it borrows the
 * token of a randomly picked authenticated parent account. GetAuthenticator reuses stored tokens
 * first and falls back to AuthenticateAccount only when prompting is allowed.
 */
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;
using Renlerix.Enterprise.SocialMedia.Workers.Api;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public abstract class ChildAccountCreatorBase : IAccountCreator
    {
        private readonly AccountController _accountController;
        private readonly ApiController _apiController;
        private readonly ApplicationController _applicationController;
        /// <summary>
        /// Dialog result of the AddNewAccount call in progress; null at all other times.
        /// </summary>
        private DataSourceStreamInfo _listInfo;

        protected abstract SocialMediaDataSourceType ParentSocialMediaType { get; }
        protected abstract SocialMediaDataSourceType SocialMediaType { get; }
        protected abstract FilterType FilterType { get; }


        protected ChildAccountCreatorBase(ApplicationController applicationController, ApiController apiController, AccountController accountController)
        {
            _applicationController = applicationController;
            _apiController = apiController;
            _accountController = accountController;
        }

        public Account AddNewAccount()
        {
            using (var authDialog = GetAuthDialog())
            {
                var authenticatedAccounts = _applicationController.AccountManager.GetAuthenticatedAccountsFor(ParentSocialMediaType);
                _listInfo = authDialog.PromptForInfo(authenticatedAccounts);
                try
                {
                    // A cancelled dialog (null result) ends the call with null, and so does a
                    // nickname already registered for the child type, so no duplicate is added.
                    if (_listInfo == null || _accountController.AccountExists(_listInfo.Nickname, SocialMediaType))
                    {
                        return null;
                    }
                    var account = _accountController.AuthenticateAndAddAccount(_listInfo.Nickname, true, SocialMediaType, FilterType);
                    // Keeps the dialog's stream details on the new account.
                    account.DataSourceStreamInfo = _listInfo;
                    return account;
                }
                finally
                {
                    // Runs on every exit, exceptions included, so later AuthenticateAccount calls
                    // fall back to a random parent account.
                    _listInfo = null;
                }
            }
        }
        
        protected abstract IAuthDialog GetAuthDialog();

        public OAuthManager AuthenticateAccount(string username)
        {
            var authenticator = _listInfo == null ? GetRandomAuthenticator() : _listInfo.Authenticator;
            // Null arises when no dialog is in progress and no parent account is authenticated;
            // nothing is registered then, and null goes back to the caller.
            if (authenticator != null)
            {
                var account = AuthenticatedAccountFactory.Create(username, SocialMediaType);
                var tokens = AuthenticationTokensFactory.Create(authenticator);
                _applicationController.AccountAuthenticationManager.Add(account, tokens);
            }
            return authenticator;
        }

        public OAuthManager GetAuthenticator(string username, bool promptForAuthentication)
        {
            var tokens = _applicationController.AccountAuthenticationManager.Get(username, SocialMediaType);
            // Stored tokens for this username and child type win, so the prompt is reached only
            // when none exist.
            if (tokens != null)
            {
                return _apiController.GetAuthenticator(tokens, SocialMediaType);
            }

            // With prompting disabled, missing tokens yield null rather than a new authentication.
            if (!promptForAuthentication)
            {
                return null;
            }

            return AuthenticateAccount(username);
        }

        private OAuthManager GetRandomAuthenticator()
        {
            var account = _applicationController.AccountManager.GetAuthenticatedAccountsFor(ParentSocialMediaType).RandomOrDefault();
            if (account == null)
            {
                return null;
            }
            // Only the parent account's token is copied, and it is wrapped in an authenticator for
            // the child type.
            var tokens = AuthenticationTokensFactory.Create(account.Authenticator.Token);
            return _apiController.GetAuthenticator(tokens, SocialMediaType);
        }
    }
}
