/*
 * Fetches Instagram data over HTTP and turns it into the application's lists and posts. Each
 * public method builds a request address from one of the format constants, fetches it with a GET
 * through ResponseFetcher, and passes the response body to the shared InstagramParser. On failure,
 * the method sets a status line on the page, logs the address with its access token masked, and
 * returns an empty list. Posts from the account feed become selectable lists, and the comments on
 * one such post become posts. Feed and tag-search results follow pagination until enough posts are
 * gathered, then are sorted newest first and cut to the requested count.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MivaTro.Enterprise.Infrastructure.Extensions;
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using MivaTro.Enterprise.Logging;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram
{
    #region Using Directives

    #endregion

    public class InstagramApi : IApi, Renlerix.Enterprise.SocialMedia.Common.Api.IApi
    {
        /// <summary>
        /// Home page address variants: each host form appears with a trailing "/#", a trailing "/"
        /// and no suffix, over both http and https.
        /// </summary>
        public static readonly string[] HomePages = new string[] { "http://instagram.com/#", 
                                                                   "https://instagram.com/#",    
                                                                   "http://wwww.instagram.com/#", 
                                                                   "https://www.instagram.com/#", 
                                                                   "http://instagram.com/",
                                                                   "https://instagram.com/",    
                                                                   "http://wwww.instagram.com/", 
                                                                   "https://www.instagram.com/", 
                                                                   "http://instagram.com", 
                                                                   "https://instagram.com",      
                                                                   "http://wwww.instagram.com", 
                                                                   "https://www.instagram.com" };

        /// <summary>
        /// Redirect host variants over http and https, with and without the www prefix.
        /// </summary>
        public static readonly string[] RedirectUrlFragments = new string[] { "http://broadcast-tools.example", 
                                                                             "https://broadcast-tools.example",    
                                                                             "http://www.broadcast-tools.example", 
                                                                             "https://www.broadcast-tools.example" };
        public const string AccountLogoutFragment = "accounts/logout";
        public const string LogoutUrl = "https://www.instagram.com/accounts/logout/";

        /// <summary>
        /// {0} is the account's access token and {1} is the number of posts to request.
        /// </summary>
        private const string AccountFeedUrl              = "https://api.instagram.com/v1/users/self/media/recent?access_token={0}&count={1}";
        /// <summary>
        /// response_type=token asks for the OAuth implicit flow, so the token comes back on the
        /// redirect instead of through a code exchange.
        /// </summary>
        private const string AuthenticationUrlFormat     = "https://instagram.com/oauth/authorize/?client_id={0}&redirect_uri={1}&response_type=token&scope=basic+public_content";
        private const string ClientId                    = "YOUR_INSTAGRAM_CLIENT_ID";
        private const string MediaCommentsUrl            = "https://api.instagram.com/v1/media/{0}/comments?access_token={1}";
        /// <summary>
        /// Tag search address used when no authenticated account is available; the form below adds
        /// the token. GetSearchUrl chooses between them.
        /// </summary>
        private const string MediaTagSearchUrl           = "https://api.instagram.com/v1/tags/{0}/media/recent";
        private const string MediaTagSearchWithAccessTokenUrl = "https://api.instagram.com/v1/tags/{0}/media/recent?access_token={1}";
        private const string RedirectUrl                 = "http://broadcast-tools.example/production-tools/shout";
        
        /// <summary>
        /// \W matches any non-word character, so FormatQuery turns "#sunset!" into "sunset" before
        /// it goes into the tag path.
        /// </summary>
        private const string RegexSymbolPattern          = @"\W";
        /// <summary>
        /// Matches the token value up to the next '&amp;' or the end of the address, so any
        /// parameters after it are kept.
        /// </summary>
        private const string AccessTokenPattern          = @"access_token=[^&]*";
        private readonly ApiController apiController;
        /// <summary>
        /// Shared by every request this instance makes.
        /// </summary>
        protected readonly InstagramParser parser;

        public InstagramApi(ApiController apiController)
        {
            this.apiController = apiController;
            this.parser        = new InstagramParser();
        }

        #region IApi Members

        public string AuthenticationUrl
        {
            // Places the client id and redirect address into the authorize URL.
            get { return string.Format(AuthenticationUrlFormat, ClientId, RedirectUrl); }
        }

        public OAuthManager GetAuthenticator(string token, string tokeSecret)
        {
            // Builds the manager from the token alone; tokeSecret does not reach it.
            return new OAuthManager(token);
        }

        public OAuthManager GetAuthenticator()
        {
            return new OAuthManager();
        }

        public List<UserList> GetListsFor(Account account, UserInterface.UserTabPage page)
        {
            // The post count comes from the tab; zero returns an empty result before any network
            // call is made.
            var numPosts = ApiController.GetNumberOfPostsToConvert(page.Tag as UserTab);
            if (numPosts == 0)
            {
                return new List<UserList>();
            }

            // Uses the same feed address as GetPostsForAccount, but here each post is turned into
            // a UserList instead of a UserPost.
            var url          = GetAccountFeedUrl(account, numPosts);
            var httpResponse = ResponseFetcher.Fetch(url, Method.GET);

            // The try covers only parsing, so a parse exception falls through to the same error
            // path as a failed HTTP response.
            try
            {
                if (httpResponse.Success)
                {
                    return parser.ParseToUserLists(httpResponse.Line, account);
                }
            }
            catch { /* Suppress Exceptions */ }

            var errorText = string.Format(Resources.ServerErrorGenericFormat, Resources.InstagramPostsText, account.Name);
            page.UpdateStatus(errorText, ProgressBarAction.AsIs);
            // The address is masked before logging so the access token is not written to the log.
            LogManager.Log("InstagramApi", string.Format(ApiController.LogErrorFormat, errorText, MaskAccessToken(url)), httpResponse.Exception, LogLevel.Debug);
            return new List<UserList>();
        }

        /// <summary>
        /// Virtual so a derived class can supply a different feed address.
        /// </summary>
        protected virtual string GetAccountFeedUrl(Account account, int numPosts)
        {
            return string.Format(AccountFeedUrl, account.AccessToken, numPosts);
        }

        public List<UserPost> GetPostsForList(UserList list, int numPosts, UserInterface.UserTabPage page)
        {
            // list.Id and list.AccessToken are the post id and token that CreateList copied from
            // the feed. The comments are fetched in one request with no pagination, then trimmed
            // to the newest numPosts.
            var url          = string.Format(MediaCommentsUrl, list.Id, list.AccessToken);
            var httpResponse = ResponseFetcher.Fetch(url, Method.GET);

            try
            {
                if (httpResponse.Success)
                {
                    return GetNewestRange(parser.ParseCommentsToUserPosts(httpResponse.Line), numPosts);
                }
            }
            catch { /* Suppress Exceptions */ }

            var errorText = string.Format(Resources.ServerErrorGenericFormat, Resources.InstagramPostsText, list.Name);
            page.UpdateStatus(errorText, ProgressBarAction.AsIs);
            LogManager.Log("InstagramApi", string.Format(ApiController.LogErrorFormat, errorText, MaskAccessToken(url)), httpResponse.Exception, LogLevel.Debug);
            return new List<UserPost>();
        }

        public List<UserPost> GetPostsForAccount(Account account, int numPosts, UserInterface.UserTabPage page)
        {
            // No try here, because GetPaginatedPosts catches its own parse and paging exceptions.
            var url          = GetAccountFeedUrl(account, numPosts);
            var httpResponse = ResponseFetcher.Fetch(url, Method.GET);

            if (httpResponse.Success)
            {
                return GetPaginatedPosts(httpResponse, numPosts);
            }

            var errorText = string.Format(Resources.ServerErrorGenericFormat, Resources.InstagramPostsText, account.Name);
            page.UpdateStatus(errorText, ProgressBarAction.AsIs);
            LogManager.Log("InstagramApi", string.Format(ApiController.LogErrorFormat, errorText, MaskAccessToken(url)), httpResponse.Exception, LogLevel.Debug);
            return new List<UserPost>();
        }

        public List<UserPost> SearchFor(string query, int numPosts, UserInterface.UserTabPage page)
        {
            // The account may be null; GetSearchUrl then builds the search address without a
            // token.
            var authenticatedAccount = apiController.GetAccountForAuthentication(SocialMediaDataSourceType.Instagram);
            var queryUrl             = GetSearchUrl(authenticatedAccount, query);
            var httpResponse         = ResponseFetcher.Fetch(queryUrl, Method.GET);

            if (httpResponse.Success)
            {
                return GetPaginatedPosts(httpResponse, numPosts);
            }

            var errorText = string.Format(Resources.ServerErrorGenericFormat, Resources.InstagramPostsText, query);
            page.UpdateStatus(errorText, ProgressBarAction.AsIs);
            LogManager.Log("InstagramApi", string.Format(ApiController.LogErrorFormat, errorText, MaskAccessToken(queryUrl)), httpResponse.Exception, LogLevel.Debug);
            return new List<UserPost>();
        }

        /// <summary>
        /// Parses pages and follows next_url until enough posts are gathered or pagination ends.
        /// For example, with numPosts 50 and pages of 20, the count goes 20, 40, 60; since 60 &gt;
        /// 50 the loop stops and the newest 50 are kept. An exact 50 does not stop the loop, so
        /// another page is fetched if one exists. A failed page fetch ends the loop and keeps the
        /// posts already gathered.
        /// </summary>
        private List<UserPost> GetPaginatedPosts(Response response, int numPosts)
        {
            var allPosts = new List<UserPost>();
            try
            {
                while (response.Success)
                {
                    InstagramPagination pagination;
                    var posts = parser.ParseFeedToUserPosts(response.Line, out pagination);
                    allPosts.AddRange(posts);

                    // Stops when either pagination field is empty. InstagramParser substitutes an
                    // empty pagination when the response has none, so a missing one ends the loop
                    // here.
                    if (allPosts.Count > numPosts || 
                        string.IsNullOrEmpty(pagination.next_max_tag_id) || 
                        string.IsNullOrEmpty(pagination.next_url))
                    {
                        break;
                    }

                    response = ResponseFetcher.Fetch(pagination.next_url, Method.GET);
                }
            }
            catch { /* Suppress Exceptions */ }

            // An exception in the loop keeps whatever was gathered before it.
            return GetNewestRange(allPosts, numPosts);
        }

        private string FormatQuery(string query)
        {
            return Regex.Replace(query, RegexSymbolPattern, string.Empty);
        }

        private static string MaskAccessToken(string url)
        {
            // Null or empty input is returned as it is. For example,
            // "...?access_token=abc&count=5" becomes "...?access_token=***&count=5".
            return string.IsNullOrEmpty(url) ? url : Regex.Replace(url, AccessTokenPattern, "access_token=***");
        }

        private List<UserPost> GetNewestRange(List<UserPost> posts, int numPosts)
        {
            // truncate and return newest posts
            posts.Sort((a, b) => b.CreatedAt.CompareTo(a.CreatedAt));
            // Takes the smaller of the two counts: 12 posts with numPosts 20 keeps 12, and
            // numPosts 0 returns an empty list.
            var numPostsToKeep = posts.Count < numPosts ? posts.Count : numPosts;
            return posts.GetRange(0, numPostsToKeep);
        }

        private string GetSearchUrl(Account account, string query)
        {
            // Strips symbols from the query in both branches; the token is added only when an
            // account was found.
            return account == null ? 
                   string.Format(MediaTagSearchUrl, FormatQuery(query)) : 
                   string.Format(MediaTagSearchWithAccessTokenUrl, FormatQuery(query), account.AccessToken);
        }
        #endregion
    }
}
