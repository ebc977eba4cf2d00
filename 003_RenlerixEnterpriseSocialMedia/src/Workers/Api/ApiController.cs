/*
 * Sends each social-media request to the IApi registered for its SocialMediaDataSourceType; these
 * are built once in the constructor. Every public fetch method first checks the application's
 * offline mode. When offline it returns null or an empty list without calling any API; otherwise
 * it looks the API up with GetApi. Fetched posts then go through FilterPosts, which removes
 * blacklisted posts and runs the post manipulator on the same list, so callers get the fetched
 * list changed in place.
 */
using System;
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api
{
    public class ApiController
    {
        /// <summary>
        /// Status text, a newline, then the request URL; MassRelevanceApi and RssApi fill it in
        /// when a fetch fails.
        /// </summary>
        public const string LogErrorFormat = "{0}\nRequest URL: {1}";
        /// <summary>
        /// Used by GetNumberOfPostsToConvert when no tab is given.
        /// </summary>
        private const int DefaultNumberOfPostsToConvertIntoLists = 10;

        /// <summary>
        /// Source types not added in the constructor, such as Moderator or Custom, make GetApi
        /// throw.
        /// </summary>
        private readonly IDictionary<SocialMediaDataSourceType, IApi> _apis;

        private readonly ApplicationController _applicationController;

        public ApiController(ApplicationController applicationController)
        {
            _applicationController = applicationController;

            _apis = new Dictionary<SocialMediaDataSourceType, IApi>();
            // The Twitter and Facebook APIs get both controllers and the Instagram ones only this
            // controller; the rest get only the application controller.
            _apis[SocialMediaDataSourceType.TwitterAccount] = new Twitter.TwitterApi(this, applicationController);
            _apis[SocialMediaDataSourceType.TwitterList] = new Twitter.TwitterListApi(this, applicationController);

            _apis[SocialMediaDataSourceType.FacebookAccount] = new Facebook.FacebookAccountApi(this, applicationController);
            _apis[SocialMediaDataSourceType.FacebookPage] = new Facebook.FacebookPageApi(this, applicationController);

            _apis[SocialMediaDataSourceType.RssFeed] = new Rss.RssApi(applicationController);
            _apis[SocialMediaDataSourceType.YouToo] = new Rss.YouTooApi(applicationController);

            _apis[SocialMediaDataSourceType.MassRelevance] = new MassRelevance.MassRelevanceApi(applicationController);
            _apis[SocialMediaDataSourceType.Instagram] = new Instagram.InstagramApi(this);
            _apis[SocialMediaDataSourceType.ShoutTab] = new ShoutTabApi(applicationController);
            _apis[SocialMediaDataSourceType.InstagramUser] = new Instagram.InstagramUserApi(this);
        }

        /// <summary>
        /// Returns the number of posts that should be converted into list posts. This
        /// way we don't convert to list posts an excessive number of posts in the event
        /// that there are a ton of posts in, for example, a Twitter feed. We do this by
        /// only converting the number of posts that will fit into the maxed number of
        /// status posts a user wants (which can be set in options).
        /// </summary>
        public static int GetNumberOfPostsToConvert(UserTab tab)
        {
            if (tab == null)
                return DefaultNumberOfPostsToConvertIntoLists;
            // A non-null tab always uses its NumberOfFbStatusesToDownload option, whatever the
            // source type.
            return tab.GeneralOptions.NumberOfFbStatusesToDownload;
        }

        public Account GetAccountForAuthentication(SocialMediaDataSourceType type)
        {
            // Picks from the accounts already authenticated for this type through RandomOrDefault,
            // not from one fixed account.
            return _applicationController.AccountManager.GetAuthenticatedAccountsFor(type).RandomOrDefault();
        }

        public IApi GetApi(SocialMediaDataSourceType type)
        {
            IApi api;
            if (!_apis.TryGetValue(type, out api))
            {
                throw new ArgumentException(string.Format("An Api controller for '{0}' does not exist!!!", type));
            }

            return api;
        }

        public OAuthManager GetAuthenticator(SocialMediaDataSourceType type)
        {
            // Offline, callers get null instead of an authenticator and must handle it.
            if (_applicationController.OfflineMode)
                return null;
            return GetApi(type).GetAuthenticator();
        }

        public OAuthManager GetAuthenticator(AuthenticationTokens tokens, SocialMediaDataSourceType type)
        {
            if (_applicationController.OfflineMode)
                return null;
            // MassRelevanceApi and RssApi keep only the token and ignore the secret.
            return GetApi(type).GetAuthenticator(tokens.Token, tokens.TokenSecret);
        }

        public List<UserList> GetListsFor(Account account, UserTabPage page)
        {
            if (_applicationController.OfflineMode)
                return new List<UserList>();
            return GetApi(account.SocialMediaDataSourceType).GetListsFor(account, page);
        }
    
        public List<UserPost> GetPostsForAccount(Account account, int numPosts, UserTabPage page)
        {
            if (_applicationController.OfflineMode)
                return new List<UserPost>();
            var posts = GetApi(account.SocialMediaDataSourceType).GetPostsForAccount(account, numPosts, page);
            return FilterPosts(posts, page);
        }

        public List<UserPost> GetPostsForList(UserList list, int numPosts, UserTabPage page)
        {
            if (_applicationController.OfflineMode)
                return new List<UserPost>();
            var posts = GetApi(list.SocialMediaDataSourceType).GetPostsForList(list, numPosts, page);
            return FilterPosts(posts, page);
        }

        public List<UserPost> SearchFor(SearchToken token, int numPosts, UserTabPage page)
        {
            if (_applicationController.OfflineMode)
                return new List<UserPost>();
            // Only the token's Name is passed as the query; MassRelevanceApi and RssApi return
            // empty lists for searches.
            var posts = GetApi(token.SocialMediaDataSourceType).SearchFor(token.Name, numPosts, page);
            return FilterPosts(posts, page);
        }

        private List<UserPost> FilterPosts(List<UserPost> posts, UserTabPage page)
        {
            // Blacklisted posts are removed first, so the manipulator never sees them.
            RemoveBlacklisted(posts, page);
            _applicationController.PostManipulator.FindReplaceAndFilter(posts);
            return posts;
        }

        private void RemoveBlacklisted(List<UserPost> posts, UserTabPage page)
        {
            foreach (BlacklistedPost post in _applicationController.TabController.BlacklistManager.GetCopyOfPosts(page.Controller.UserTab))
            {
                // A post matches only when both its Id and its PostType equal the entry's Id and
                // Source. FindIndex removes one post per entry, so if two fetched posts share an
                // Id and type, the second one stays.
                var match = posts.FindIndex(i => i.Id == post.Id && i.PostType == post.Source);
                if (match >= 0)
                    posts.RemoveAt(match);
            }
        }
    }
}
