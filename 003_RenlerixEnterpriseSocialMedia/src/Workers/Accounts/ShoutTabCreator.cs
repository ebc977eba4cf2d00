/*
 * Adds ShoutTab data sources, which rely on the user's tabs and need no login. AddNewAccount
 * refuses to start while there is no user tab. It then asks for a name, checks for a duplicate and
 * registers the account through AccountController. Authentication records an empty-token entry and
 * returns ApiController's authenticator for ShoutTab.
 */
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;
using Renlerix.Enterprise.SocialMedia.Workers.Api;


namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class ShoutTabCreator : IAccountCreator
    {
        private readonly ApplicationController _applicationController;
        private readonly ApiController _apiController;
        private readonly AccountController _accountController;

        public ShoutTabCreator(ApplicationController applicationController, ApiController apiController, AccountController accountController)
        {
            _applicationController = applicationController;
            _apiController = apiController;
            _accountController = accountController;
        }

        public Objects.Filters.Account AddNewAccount()
        {
            // If there are no tabs to use for a ShoutTab account, you have nothing to display...so alert the user
            if (_applicationController.UserTabManager.Tabs.Count() == 0)
            {
                // The warning appears before any dialog opens, and the method returns null, so
                // nothing is registered.
                MessageBoxFactory.Show("You must create at least one tab before adding a Shout Tab as a data source.", "Cannot Create Shout Tab", MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                return null;
            }

            // This dialog receives the application controller, unlike the credential dialog the
            // other creators use. It is disposed on every return.
            using(var dialog = new ShoutTabNameDialog(_applicationController))
            {
                var username = dialog.PromptForCredentials();
                // A cancelled or empty name, or one already registered as a ShoutTab, returns
                // null.
                if(string.IsNullOrEmpty(username) || _accountController.AccountExists(username, SocialMediaDataSourceType.ShoutTab))
                    return null;

                return _accountController.AuthenticateAndAddAccount(username, true, SocialMediaDataSourceType.ShoutTab, FilterType.ShoutTab);
            }
        }

        /// <summary>
        /// No prompt is shown: the account is stored with tokens made from an empty string, and
        /// ApiController supplies the authenticator without them.
        /// </summary>
        public OAuthManager AuthenticateAccount(string username)
        {
            var account = AuthenticatedAccountFactory.Create(username, SocialMediaDataSourceType.ShoutTab);
            var tokens = AuthenticationTokensFactory.Create(string.Empty);
            _applicationController.AccountAuthenticationManager.Add(account, tokens);
            return _apiController.GetAuthenticator(SocialMediaDataSourceType.ShoutTab);
        }

        /// <summary>
        /// Stored tokens come first. With none, the result is null when prompting is off; otherwise
        /// AuthenticateAccount records the empty tokens.
        /// </summary>
        public OAuthManager GetAuthenticator(string username, bool promptForAuthentication)
        {
            var tokens = _applicationController.AccountAuthenticationManager.Get(username, SocialMediaDataSourceType.ShoutTab);

            if(tokens != null)
                return _apiController.GetAuthenticator(tokens, SocialMediaDataSourceType.ShoutTab);

            if(!promptForAuthentication)
                return null;

            return AuthenticateAccount(username);
        }
    }
}
