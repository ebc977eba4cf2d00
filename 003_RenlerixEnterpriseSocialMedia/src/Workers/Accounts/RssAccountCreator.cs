/*
 * Adds RSS feed data sources, which need no login, and is the base for YouTooAccountCreator. That
 * subclass swaps in its own filter type, source type and dialog through the three virtual members.
 * The dialog supplies feed info whose Name becomes the account name. Authentication only records
 * an empty-token entry and takes ApiController's authenticator for the source type.
 */
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;
using Renlerix.Enterprise.SocialMedia.Workers.Api;

namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class RssAccountCreator : IAccountCreator
    {
        private readonly AccountController accountController;
        private readonly ApiController apiController;
        private readonly ApplicationController applicationController;

        public RssAccountCreator(ApplicationController applicationController, ApiController apiController, AccountController accountController)
        {
            this.applicationController = applicationController;
            this.apiController = apiController;
            this.accountController = accountController;
        }

        /// <summary>
        /// These members are virtual so subclasses reuse every method here under another filter and
        /// source type. Each lookup and registration reads these members rather than fixed values.
        /// </summary>
        protected virtual FilterType FilterType
        {
            get { return FilterType.RssFeed; }
        }

        protected virtual SocialMediaDataSourceType SourceType
        {
            get { return SocialMediaDataSourceType.RssFeed; }
        }


        public Account AddNewAccount()
        {
            // The dialog from GetDialog is disposed when the using block ends, whichever return is
            // taken.
            using (RssInformationDialog dialog = GetDialog())
            {
                RssFeedInfo rssInfo = dialog.GetRssInfo();
                // A cancelled dialog (null info) or a feed name already registered under
                // SourceType returns null.
                if (rssInfo == null || accountController.AccountExists(rssInfo.Name, SourceType))
                    return null;

                Account account = accountController.AuthenticateAndAddAccount(rssInfo.Name, true, SourceType, FilterType);
                account.Name = rssInfo.Name;
                // The feed details are attached to the registered account after
                // AuthenticateAndAddAccount returns.
                account.RssFeedInfo = rssInfo;
                
                return account;
            }
        }

        /// <summary>
        /// No prompt is shown: the account is stored with tokens made from an empty string, and
        /// ApiController gives the authenticator for SourceType.
        /// </summary>
        public OAuthManager AuthenticateAccount(string username)
        {
            AuthenticatedAccount account = AuthenticatedAccountFactory.Create(username, SourceType);
            AuthenticationTokens tokens = AuthenticationTokensFactory.Create(string.Empty);
            applicationController.AccountAuthenticationManager.Add(account, tokens);
            return apiController.GetAuthenticator(SourceType);
        }

        /// <summary>
        /// Stored tokens are used first. With none, the result is null when prompting is off;
        /// otherwise AuthenticateAccount stores empty tokens.
        /// </summary>
        public OAuthManager GetAuthenticator(string username, bool promptForAuthentication)
        {
            AuthenticationTokens tokens = applicationController.AccountAuthenticationManager.Get(username, SourceType);
            if (tokens != null)
                return apiController.GetAuthenticator(tokens, SourceType);

            if (!promptForAuthentication)
                return null;

            return AuthenticateAccount(username);
        }

        protected virtual RssInformationDialog GetDialog()
        {
            return new RssInformationDialog();
        }
    }
}
