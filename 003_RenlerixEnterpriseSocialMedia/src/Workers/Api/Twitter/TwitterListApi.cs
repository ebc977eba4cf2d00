/*
 * Reuses TwitterApi's flow for a Twitter list stream, with GetPostsForAccount overridden to read
 * the list's tweets by slug and owner from the account's stream info. The list response is a bare
 * array like a user timeline, so it goes through the account parser. The list rate limit is
 * updated instead of the timeline one, and the failure path matches the base class.
 */
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Managers.Global;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using System.Collections.Generic;
using Logging = MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter
{
    public class TwitterListApi : TwitterApi
    {
        /// <summary>
        /// Placeholders are the list slug, the owner's screen name and the page size.
        /// </summary>
        private const string TweetsForListUrlWithCount = "https://api.twitter.com/1.1/lists/statuses.json?slug={0}&owner_screen_name={1}&per_page={2}&include_rts=t";

        public TwitterListApi(ApiController apiController, ApplicationController applicationController) : base(apiController, applicationController)
        {
        }

        public override List<UserPost> GetPostsForAccount(Account account, int numPosts, UserTabPage page)
        {
            // Name fills the slug and Owner the owner screen name, e.g. Name news, Owner owner1
            // and numPosts 20 give slug=news&owner_screen_name=owner1&per_page=20.
            string postUrl = string.Format(TweetsForListUrlWithCount,
                                           account.DataSourceStreamInfo.Name,
                                           account.DataSourceStreamInfo.Owner,
                                           numPosts
                );

            Response response = ResponseFetcher.Fetch(postUrl, Method.Get, GetAuthHeader(GetAuthenticator(account), postUrl));

            try
            {
                if (response.Success)
                {
                    TwitterRateLimitManager.Instance.UpdateListLimit(account, response.Limit);
                    // Uses the account parser, not the search parser, because list tweets arrive
                    // as a bare array that needs the statuses wrapper.
                    return ParserManager.Parse(Parser.TwitterParserType.Account, response.Line);
                }
            }
            catch
            {
            }

            // On any failure the list limit is zeroed, the error is reported with the account
            // name, and an empty list is returned.
            TwitterRateLimitManager.Instance.UpdateListLimit(account, 0);
            var message = string.Format(Resources.ServerErrorTwitterFormat, Resources.TweetsText, account.Name);
            page.UpdateStatus(message, ProgressBarAction.AsIs);
            Logging.LogManager.Log("TwitterListApi", string.Format(ApiController.LogErrorFormat, message, postUrl), response.Exception, Logging.LogLevel.Error);
            return new List<UserPost>();
        }
    }
}
