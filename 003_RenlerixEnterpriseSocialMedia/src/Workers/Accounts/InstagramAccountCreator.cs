/*
 * Adds Instagram account data sources and obtains authenticators for them. Adding follows the
 * other credential-based creators: a username prompt, a duplicate check, then registration through
 * AccountController. Authentication first tries the automatic InstagramAuthenticator. If that
 * yields nothing, the user is asked whether to retry with InstagramAuthenticatorManual. Both
 * attempts share AuthenticateAccountInner, which stores the resulting tokens with the
 * application's authentication manager.
 */
using System;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Authentication;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;
using Renlerix.Enterprise.SocialMedia.Workers.Api;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram;

namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class InstagramAccountCreator : IAccountCreator
    {
        private readonly AccountController accountController;
        private readonly ApiController apiController;
        private readonly ApplicationController applicationController;

        public InstagramAccountCreator(ApplicationController applicationController, ApiController apiController, AccountController accountController)
        {
            this.applicationController = applicationController;
            this.apiController = apiController;
            this.accountController = accountController;
        }

        public Objects.Filters.Account AddNewAccount()
        {
            using (var dialog = new AccountCredentialsDialog())
            {
                var username = dialog.PromptForCredentials();
                // A blank name or one already registered under Instagram returns null before
                // anything is registered.
                if (string.IsNullOrEmpty(username) || accountController.AccountExists(username, SocialMediaDataSourceType.Instagram))
                    return null;

                return accountController.AuthenticateAndAddAccount(username, true, SocialMediaDataSourceType.Instagram, FilterType.InstagramAccount);
            }
        }

        public OAuthManager AuthenticateAccount(string username)
        {
            // The first call passes auto as true, so the automatic authenticator always runs
            // first.
            var authenticatorManual = AuthenticateAccountInner(username, true);
            // Only a null result from the automatic attempt leads to the Yes/No question.
            // Answering No returns that null.
            if (authenticatorManual == null)
            {
                var result = MessageBoxFactory.Show(Resources.InstagramAuthFailTryManualText,
                                                    Resources.FacebookPageFailedToAuthenticateTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Yes runs the manual flow once, and its result is returned as is, null or not,
                // with no further retry.
                if (result == DialogResult.Yes)
                    return AuthenticateAccountInner(username, false);
            }

            return authenticatorManual;
        }

        private OAuthManager AuthenticateAccountInner(string username, bool auto)
        {
            // The auto flag chooses the implementation. Both sit behind IInstagramAuth, so the
            // rest of the method is identical for either.
            IInstagramAuth instagramAuth = auto ? (IInstagramAuth)new InstagramAuthenticator() : new InstagramAuthenticatorManual();
            // Disposal sits in the finally block, so the authenticator is released on every
            // return, including the early nulls and any exception.
            try
            {
                var api = apiController.GetApi(SocialMediaDataSourceType.Instagram) as InstagramApi;
                // A missing API or one that is not an InstagramApi gives null, which
                // AuthenticateAccount treats as a failed automatic attempt.
                if (api == null)
                    return null;

                instagramAuth.StartAuthentication(api.AuthenticationUrl);
                // An empty token also gives null, so in the automatic case the user is offered the
                // manual retry.
                if (String.IsNullOrEmpty(instagramAuth.Token))
                    return null;

                var account = AuthenticatedAccountFactory.Create(username, SocialMediaDataSourceType.Instagram);
                var tokens = AuthenticationTokensFactory.Create(instagramAuth.Token);

                var authenticator = api.GetAuthenticator(tokens.Token, tokens.TokenSecret);
                // Saving the tokens lets GetAuthenticator reuse them later without running either
                // authenticator again.
                applicationController.AccountAuthenticationManager.Add(account, tokens);

                return authenticator;
            }
            finally
            {
                if (instagramAuth != null)
                    instagramAuth.Dispose();
            }
        }

        /// <summary>
        /// Checks run in order: stored tokens, then null when prompting is off, then the
        /// automatic-then-manual login.
        /// </summary>
        public OAuthManager GetAuthenticator(string username, bool promptForAuthentication)
        {
            var tokens = applicationController.AccountAuthenticationManager.Get(username, SocialMediaDataSourceType.Instagram);

            if (tokens != null)
                return apiController.GetAuthenticator(tokens, SocialMediaDataSourceType.Instagram);

            if (!promptForAuthentication)
                return null;

            return AuthenticateAccount(username);
        }
    }
}
