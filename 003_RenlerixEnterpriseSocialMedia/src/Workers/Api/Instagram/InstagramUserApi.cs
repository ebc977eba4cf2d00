/*
 * Builds Instagram request URLs for a user's recent media and looks up a user id by name through
 * the user search endpoint. The feed URL reaches the base class through the GetAccountFeedUrl
 * override, while GetId fetches and parses the search response itself.
 */
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram
{
    public class InstagramUserApi : InstagramApi
    {
        private const string UserRecentMediaUrl = "https://api.instagram.com/v1/users/{0}/media/recent/?access_token={1}&count={2}";
        private const string UserSearchUrl = "https://api.instagram.com/v1/users/search?q={0}&access_token={1}";

        public InstagramUserApi(ApiController apiController) : base(apiController)
        {
        }

        /// <summary>
        /// The account's stream id and access token fill the first two slots and numPosts the
        /// count, e.g. 20 posts gives count=20.
        /// </summary>
        protected override string GetAccountFeedUrl(Account account, int numPosts)
        {
            return string.Format(UserRecentMediaUrl, account.DataSourceStreamInfo.Id, account.AccessToken, numPosts);
        }

        public string GetId(string name, string token)
        {
            // A failed response, or an exception thrown while parsing, makes GetId return null
            // instead of an id.
            Response response = ResponseFetcher.Fetch(string.Format(UserSearchUrl, name, token), Method.Get, string.Empty);

            try
            {
                if (response.Success)
                {
                    return parser.ParseId(response.Line, name);
                }
            }
            catch
            {
            }

            return null;
        }
    }
}
