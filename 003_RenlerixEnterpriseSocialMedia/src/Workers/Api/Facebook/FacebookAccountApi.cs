/*
 * Reads a Facebook user's feed through the Graph API. Each request URL is built from an object id,
 * an edge name and the account's access token, then fetched and handed to FacebookParser.
 * GetUserListsFor turns one page of feed statuses into lists, while GetUserPostsFor follows paging
 * Next links until it has enough posts. A failed or unparsable response updates the tab's status,
 * is logged with the token masked, and returns an empty list. Authentication-related error codes
 * also expire the stored authentication, so the account has to authenticate again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser;
using Renlerix.Enterprise.SocialMedia.Workers;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook
{
    public class FacebookAccountApi : IApi, Renlerix.Enterprise.SocialMedia.Common.Api.IApi
    {
        public const string RedirectUri = "https://www.facebook.com/connect/login_success.html";
        /// <summary>
        /// The placeholders fill client_id, redirect_uri and scope; response_type=token asks for
        /// the token directly in the redirect, and auth_type=rerequest asks again for permissions
        /// declined earlier.
        /// </summary>
        private const string AuthenticationUrlFormat = "https://www.facebook.com/dialog/oauth?client_id={0}&redirect_uri={1}&auth_type=rerequest&scope={2}&response_type=token";
        /// <summary>
        /// Placeholders in order: object id, edge, access token, item limit.
        /// </summary>
        private const string GenericGraphRequestUrl = @"https://graph.facebook.com/{0}/{1}?access_token={2}&limit={3}";

        private const string ShoutClientId = "YOUR_FACEBOOK_APP_ID";
        /// <summary>
        /// Comma-separated permissions requested at login.
        /// </summary>
        private const string Scopes = "user_posts,user_photos,user_friends";

        private readonly ApiController apiController;
        private readonly ApplicationController applicationController;

        private readonly FacebookParser parser;

        public FacebookAccountApi(ApiController apiController, ApplicationController applicationController)
        {
            this.apiController = apiController;
            this.applicationController = applicationController;

            parser = new FacebookParser(this.applicationController);
        }

        public string AuthenticationUrl
        {
            get
            {
                return string.Format(AuthenticationUrlFormat, ShoutClientId, RedirectUri, Scopes);
            }
        }

        /// <summary>
        /// Only the token is used; tokenSecret plays no part.
        /// </summary>
        public OAuthManager GetAuthenticator(string token, string tokenSecret)
        {
            return new OAuthManager(token);
        }

        public OAuthManager GetAuthenticator()
        {
            return new OAuthManager();
        }

        /// <summary>
        /// An account's lists are the statuses of its own feed; GetUserListsFor lower-cases the
        /// term names before they go into the URL.
        /// </summary>
        public virtual List<UserList> GetListsFor(Account account, UserInterface.UserTabPage page)
        {
            return GetUserListsFor(FacebookApiTerms.Me.ToString(), FacebookApiTerms.Feed.ToString(), account, page);
        }

        public virtual List<UserPost> GetPostsForAccount(Account account, int numPosts, UserInterface.UserTabPage page)
        {
            return GetUserPostsFor(FacebookApiTerms.Me.ToString(), FacebookApiTerms.Feed.ToString(), account, numPosts, page);
        }

        /// <summary>
        /// A list's Id is the id of a feed status, so its posts are that status's comments, read
        /// with the list's own access token.
        /// </summary>
        public List<UserPost> GetPostsForList(UserList list, int numPosts, UserInterface.UserTabPage page)
        {
            //Specific list (messages) do not need to specify "feed"
            return GetUserPostsFor(list.Id, FacebookApiTerms.Comments.ToString(), list, numPosts, page);
        }

        /// <summary>
        /// Search always returns an empty list here.
        /// </summary>
        public List<UserPost> SearchFor(string query, int numPosts, UserInterface.UserTabPage page)
        {
            return new List<UserPost>();
        }

        protected List<UserList> GetUserListsFor(string id, string type, Account account, UserInterface.UserTabPage page)
        {
            // Zero from the tab settings means nothing is wanted, so no request is made; any other
            // value becomes the request's limit.
            var maxPosts = ApiController.GetNumberOfPostsToConvert(page.Tag as Objects.UserTab);
            if (maxPosts == 0)
            {
                return new List<UserList>();
            }

            var requestUrl = BuildRequestUrl(id.ToLower(), type.ToLower(), account.AccessToken, maxPosts);
            var response = ResponseFetcher.Fetch(requestUrl);

            // Any exception while parsing or checking the failure is swallowed and ends in the
            // error report below rather than in the caller.
            try
            {
                if (response.Success)
                {
                    return parser.ParseToUserLists(response.Line, account);
                }

                // May expire the account's authentication when the error body names an
                // authentication problem.
                CheckFailReason(response.Line, account);
            }
            catch
            {
            }

            var message = string.Format(Resources.ServerErrorGenericFormat,
                               Resources.FacebookPostsText, account.Name);
            page.UpdateStatus(message, ProgressBarAction.AsIs);
            // The request URL is logged only with its access token masked.
            LogManager.Log("FacebookAccountApi", string.Format(ApiController.LogErrorFormat, message, MaskAccessToken(requestUrl)),
                           response.Exception, LogLevel.Error);
            return new List<UserList>();
        }

        protected List<UserPost> GetUserPostsFor(string id, string type, IFilterType filter, int numPosts, UserInterface.UserTabPage page)
        {
            // The first page asks for 20 items whatever numPosts is; later pages use the Next URL
            // exactly as received. Example: numPosts 50 with every page yielding 20 posts takes
            // three requests (20, 40, 60 posts) and returns the first 50.
            string requestUrl = BuildRequestUrl(id.ToLower(), type.ToLower(), filter.AccessToken, 20);
            var posts = new List<UserPost>();
            FacebookPaging paging = null;
            Response response;
            do
            {
                response = ResponseFetcher.Fetch(requestUrl);
                try
                {
                    if (response.Success)
                    {
                        posts.AddRange(parser.ParseToUserPostsFromFbFeed(response.Line, filter.AccessToken, out paging));
                        if (posts.Count < numPosts)
                        {
                            if (!string.IsNullOrEmpty(paging?.Next))
                            {
                                requestUrl = paging.Next;
                                // continue jumps to the while (true) check, so the loop repeats
                                // with the next page URL; the loop is left only through the return
                                // or the break below.
                                continue;
                            }
                        }

                        // Reached when enough posts are gathered or no Next link remains; the
                        // result is trimmed to numPosts.
                        return posts.Take(numPosts).ToList();
                    }

                    CheckFailReason(response.Line, filter);
                }
                catch
                {
                }
                // Reached after an error response or an exception. Posts gathered from earlier
                // pages are dropped, and the code below returns an empty list.
                break;
            } while (true);

            var message = string.Format(Resources.ServerErrorGenericFormat,
                                        Resources.FacebookPostsText, filter.Name);
            page.UpdateStatus(message, ProgressBarAction.AsIs);
            // At this point requestUrl is the URL of the page that failed.
            LogManager.Log("FacebookAccountApi", string.Format(ApiController.LogErrorFormat, message, MaskAccessToken(requestUrl)),
                           response.Exception, LogLevel.Error);
            return new List<UserPost>();
        }

        /// <summary>
        /// Check is the api rejected us because our access token has expired.  If this is why we were rejected,
        /// ensure that we reauthenticate next time around...
        /// </summary>
        private void CheckFailReason(string line, IFilterType filter)
        {
            // Matches the filter's access token to an authenticated account of the filter's source
            // type; without a match, no authentication is expired.
            var account = applicationController.AccountManager.GetAuthenticatedAccountsFor(filter.SocialMediaDataSourceType).FirstOrDefault(i => i.AccessToken == filter.AccessToken);
            if (account != null)
            {
                CheckFailReason(line, account.Name, filter.SocialMediaDataSourceType);
            }
        }

        private string BuildRequestUrl(string objectId, string requestType, string accessToken, int numPosts)
        {
            return string.Format(GenericGraphRequestUrl, new[] { objectId, requestType, accessToken, numPosts.ToString() });
        }

        private static string MaskAccessToken(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            // Hides the token value up to the next &, so ...?access_token=abc&limit=20 becomes
            // ...?access_token=***&limit=20 and tokens stay out of logs.
            return Regex.Replace(url, @"access_token=[^&]*", "access_token=***");
        }

        private void CheckFailReason(string responseLine, string account, SocialMediaDataSourceType type)
        {
            var failReason = parser.ParseFailReason(responseLine);

            // Only these five reasons expire authentication; ConfirmedUser, Other and None leave
            // it in place.
            switch (failReason)
            {
                case FailReason.UserHasNotAuthorizedApplication:
                case FailReason.DoesntContainPermission:
                case FailReason.SessionDeauthorized:
                case FailReason.SessionExpired:
                case FailReason.APISessionRequired:
                    // Expires only while tokens are still stored for this name and type, so an
                    // already expired account is not expired again.
                    if (account != null && applicationController.AccountAuthenticationManager.Get(account, type) != null)
                    {
                        applicationController.ExpireAuthentication(account, type);
                    }
                    break;
            }
        }

        private Account GetAccountForAuthentication()
        {
            // Asks the API controller for the Facebook account to authenticate with.
            return apiController.GetAccountForAuthentication(SocialMediaDataSourceType.FacebookAccount);
        }

    }
}
