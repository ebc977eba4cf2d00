/*
 * Routes account work for each data source type to a per-type creator, and keeps the registration
 * step itself in this controller. Each creator is handed this controller and calls back into
 * AccountExists and AuthenticateAndAddAccount. A new account therefore goes from AddNewAccount to
 * a creator's dialog, back to AuthenticateAndAddAccount, which registers it with the account
 * manager and then asks the creator for an authenticator through GetAuthenticator.
 * AuthenticateAccount and GetAuthenticator both return null in offline mode without consulting a
 * creator, so accounts can still be registered without credentials.
 */
using System;
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Workers.Api;
using Account = Renlerix.Enterprise.SocialMedia.Objects.Filters.Account;

namespace Renlerix.Enterprise.SocialMedia.Workers.Accounts
{
    public class AccountController
    {
        private readonly ApplicationController applicationController;
        /// <summary>
        /// Holds one creator per supported source type. It is filled once in the constructor and
        /// never changed, so a type without an entry makes GetCreator throw.
        /// </summary>
        private readonly IDictionary<SocialMediaDataSourceType, IAccountCreator> creators;

        public AccountController(ApplicationController applicationController, ApiController apiController)
        {
            this.applicationController = applicationController;

            // A source type needs an entry in this dictionary, or every call routed through
            // GetCreator for it throws ArgumentException.
            creators = new Dictionary<SocialMediaDataSourceType, IAccountCreator>();
            creators[SocialMediaDataSourceType.TwitterAccount] = new TwitterAccountCreator(this.applicationController, apiController, this);
            creators[SocialMediaDataSourceType.TwitterList] = new TwitterListCreator(this.applicationController, apiController, this);
            creators[SocialMediaDataSourceType.FacebookAccount] = new FacebookAccountCreator(this.applicationController, apiController, this);
            creators[SocialMediaDataSourceType.FacebookPage] = new FacebookPageCreator(this.applicationController, apiController, this);
            creators[SocialMediaDataSourceType.RssFeed] = new RssAccountCreator(this.applicationController, apiController, this);
            creators[SocialMediaDataSourceType.YouToo] = new YouTooAccountCreator(this.applicationController, apiController, this);
            creators[SocialMediaDataSourceType.MassRelevance] = new MassRelevanceAccountCreator(this.applicationController, apiController, this);
            creators[SocialMediaDataSourceType.Instagram] = new InstagramAccountCreator(this.applicationController, apiController, this);
            creators[SocialMediaDataSourceType.ShoutTab] = new ShoutTabCreator(this.applicationController, apiController, this);
            creators[SocialMediaDataSourceType.InstagramUser] = new InstagramUserCreator(this.applicationController, apiController, this);
        }

        /// <summary>
        /// The account manager's lookup on the name and type pair decides existence, so the same
        /// name under another type counts as a separate account.
        /// </summary>
        public bool AccountExists(string username, SocialMediaDataSourceType type)
        {
            return applicationController.AccountManager.GetAccount(username, type) != null;
        }

        /// <summary>
        /// Restores a saved account. It does nothing if an account with the same name and type is
        /// already registered; otherwise it registers a new one and copies the saved state onto it.
        /// </summary>
        public void AddExistingAccount(Account account)
        {
            if(AccountExists(account.Name, account.SocialMediaDataSourceType))
                return;

            // False for auth stops creators that check promptForAuthentication from opening a
            // login, so an account with no stored tokens is added unauthenticated.
            var newAccount = AuthenticateAndAddAccount(account.Name, false, account.SocialMediaDataSourceType, account.FilterType);
            // The restored details go onto the object already registered with the account manager,
            // since registration happened inside AuthenticateAndAddAccount.
            newAccount.RestoreInfoFrom(account);
        }

        /// <summary>
        /// This can return null, as the shown creators do when the user cancels or enters a name
        /// already registered.
        /// </summary>
        public Account AddNewAccount(SocialMediaDataSourceType type)
        {
            return GetCreator(type).AddNewAccount();
        }

        public OAuthManager AuthenticateAccount(string username, SocialMediaDataSourceType type)
        {
            if(applicationController.OfflineMode)
                return null;

            return GetCreator(type).AuthenticateAccount(username);
        }

        /// <summary>
        /// Registration comes before authentication, so the account stays in the account manager
        /// even when authentication fails or is declined. Authenticator is set only when a non-null
        /// manager was obtained.
        /// </summary>
        public Account AuthenticateAndAddAccount(string username, bool auth, SocialMediaDataSourceType socialMediaDataSourceType, FilterType filterType)
        {
            var account = AddAccount(username, socialMediaDataSourceType, filterType);
            var authMgr = GetAuthenticator(username, auth, socialMediaDataSourceType);

            if(authMgr != null)
                account.Authenticator = authMgr;

            return account;
        }

        public OAuthManager GetAuthenticator(string username, bool promptForAuthentication, SocialMediaDataSourceType type)
        {
            if(applicationController.OfflineMode)
                return null;

            return GetCreator(type).GetAuthenticator(username, promptForAuthentication);
        }

        private Account AddAccount(string username, SocialMediaDataSourceType socialMediaDataSourceType, FilterType filterType)
        {
            var account = new Account{Name = username, SocialMediaDataSourceType = socialMediaDataSourceType, FilterType = filterType};
            applicationController.AccountManager.Add(account, null);

            return account;
        }

        /// <summary>
        /// Unknown types throw ArgumentException instead of returning null, so callers never
        /// receive a null creator.
        /// </summary>
        private IAccountCreator GetCreator(SocialMediaDataSourceType type)
        {
            IAccountCreator creator;
            if(!creators.TryGetValue(type, out creator))
                throw new ArgumentException(string.Format("An account creator for type '{0}' does not exist!!!", type));

            return creator;
        }
    }
}
