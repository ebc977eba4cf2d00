/*
 * Fetches tweets for an account timeline and for a search query from the Twitter REST endpoints
 * and turns them into UserPost lists. Each request carries an OAuth header built from the
 * account's authenticator. On success, the response's rate limit is recorded in
 * TwitterRateLimitManager before the body goes to the account or search parser. A failed response
 * or an exception takes a shared failure path: it zeroes the limit, shows the error on the page's
 * status line, logs it and returns an empty list. The list methods return empty lists, and
 * TwitterListApi overrides the account fetch to read list timelines.
 */
using System;
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Managers.Global;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser;
using Logging = MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter
{
    public class TwitterApi : Common.Api.TwitterApi, IApi, Common.Api.IApi
    {
        private const string SearchUrl = "https://api.twitter.com/1.1/search/tweets.json?q={0}&result_type=mixed&count={1}";
        /// <summary>
        /// Only the count is filled in; the query names no user.
        /// </summary>
        private const string UserTweetsUrlWithCount = "https://api.twitter.com/1.1/statuses/user_timeline.json?&count={0}";
        private readonly ApiController apiController;
        protected readonly TwitterParserManager ParserManager;

        public TwitterApi(ApiController apiController, ApplicationController applicationController)
        {
            this.apiController = apiController;
            ParserManager = new TwitterParserManager(applicationController);
        }

        /// <summary>
        /// Always returns an empty list; this API offers no list browsing.
        /// </summary>
        public List<UserList> GetListsFor(Account account, UserTabPage page)
        {
            return new List<UserList>();
        }

        public virtual List<UserPost> GetPostsForAccount(Account account, int numPosts, UserTabPage page)
        {
            // For numPosts 20 the URL ends with count=20.
            string postUrl = string.Format(UserTweetsUrlWithCount, numPosts);

            // The same URL goes to both the header builder and the fetch, so the header is built
            // for the exact request sent.
            Response response = ResponseFetcher.Fetch(postUrl, Method.Get, GetAuthHeader(GetAuthenticator(account), postUrl));

            try
            {
                if (response.Success)
                {
                    // The limit is recorded only after a successful fetch. A parse failure is
                    // caught inside ParserManager, which returns an empty list, so it does not
                    // reach the catch below.
                    TwitterRateLimitManager.Instance.UpdateTimelineLimit(account, response.Limit);
                    return ParserManager.Parse(TwitterParserType.Account, response.Line);
                }
            }
            catch
            {
            }

            // Reached when the fetch failed or an exception was thrown above; the timeline limit
            // is then set to zero.
            TwitterRateLimitManager.Instance.UpdateTimelineLimit(account, 0);
            var message = string.Format(Resources.ServerErrorTwitterFormat, Resources.TweetsText, account.Name);
            page.UpdateStatus(message, ProgressBarAction.AsIs);
            // Logs the user-facing message together with the request URL and any exception the
            // response holds.
            Logging.LogManager.Log("TwitterApi", string.Format(ApiController.LogErrorFormat, message, postUrl), response.Exception, Logging.LogLevel.Error);
            return new List<UserPost>();
        }

        /// <summary>
        /// Returns null for a missing or unauthenticated account, so GetAuthHeader gets null
        /// instead of an authenticator.
        /// </summary>
        protected OAuthManager GetAuthenticator(Account account)
        {
            if (account == null || !account.Authenticated)
            {
                return null;
            }

            return account.Authenticator;
        }

        /// <summary>
        /// Always returns an empty list.
        /// </summary>
        public List<UserPost> GetPostsForList(UserList list, int numPosts, UserTabPage page)
        {
            return new List<UserPost>();
        }

        public List<UserPost> SearchFor(string query, int numPosts, UserTabPage page)
        {
            // Search takes no account argument, so it borrows whichever Twitter account the
            // ApiController supplies for authentication; GetAuthenticator handles a null result.
            Account account = apiController.GetAccountForAuthentication(SocialMediaDataSourceType.TwitterAccount);

            // The query is percent-escaped, e.g. "#cats & dogs" becomes %23cats%20%26%20dogs.
            string postUrl = string.Format(SearchUrl, Uri.EscapeDataString(query), numPosts);

            Response response = ResponseFetcher.Fetch(postUrl, Method.Get, GetAuthHeader(GetAuthenticator(account), postUrl));

            try
            {
                if (response.Success)
                {
                    TwitterRateLimitManager.Instance.UpdateSearchLimit(account, response.Limit);
                    return ParserManager.Parse(TwitterParserType.Search, response.Line);
                }
            }
            catch
            {
            }

            // On failure the borrowed account's search limit is zeroed, and the status message
            // names the query instead of an account.
            TwitterRateLimitManager.Instance.UpdateSearchLimit(account, 0);

            var message = string.Format(Resources.ServerErrorTwitterFormat, Resources.TweetsText, query);
            page.UpdateStatus(message, ProgressBarAction.AsIs);
            Logging.LogManager.Log("TwitterApi", string.Format(ApiController.LogErrorFormat, message, postUrl), response.Exception, Logging.LogLevel.Error);

            return new List<UserPost>();
        }
    }
}
