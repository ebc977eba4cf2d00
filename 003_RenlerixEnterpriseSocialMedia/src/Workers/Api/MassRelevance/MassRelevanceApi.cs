/*
 * Fetches recent posts for one stream, named by the account's owner and name, and turns the JSON
 * reply into UserPost objects through MassRelevanceParser. Only GetPostsForAccount goes over the
 * network. Lists, list posts and searches always return empty lists, and the authenticators are
 * built locally.
 */
using System;
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Workers.Api.MassRelevance.Parser;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.MassRelevance
{
    public class MassRelevanceApi : IApi
    {
        /// <summary>
        /// Filled with the stream owner, the stream name and the requested post count.
        /// </summary>
        private const string UrlFormat = "http://tweetriver.com/{0}/{1}.json?limit={2}";
        private readonly MassRelevanceParser parser;
        
        public MassRelevanceApi(ApplicationController applicationController)
        {
            parser = new MassRelevanceParser(applicationController);
        }

        public OAuthManager GetAuthenticator(string token, string tokeSecret)
        {
            // The secret is ignored; only the token reaches the OAuthManager.
            return new OAuthManager(token);
        }

        public OAuthManager GetAuthenticator()
        {
            return new OAuthManager();
        }

        public List<UserList> GetListsFor(Account account, UserTabPage page)
        {
            return new List<UserList>();
        }

        public List<UserPost> GetPostsForAccount(Account account, int numPosts, UserTabPage page)
        {
            string uri = String.Format(UrlFormat, account.DataSourceStreamInfo.Owner, account.DataSourceStreamInfo.Name, numPosts);
            var response = ResponseFetcher.Fetch(uri, Method.GET, string.Empty);
            
            // An unsuccessful response and a parser exception both fall through to the error path
            // below, because the empty catch discards the exception.
            try
            {
                if (response.Success)
                    return parser.Parse(response.Line);
            }
            catch
            {
            }

            var status = String.Format(Resources.ServerErrorGenericFormat, Resources.MassRelevancePosts, account.Name);
            page.UpdateStatus(status, ProgressBarAction.AsIs);
            // The exception logged is the one from the fetch response, not one thrown by the
            // parser.
            LogManager.Log("MassRelevanceApi", String.Format(ApiController.LogErrorFormat, status, uri), response.Exception, LogLevel.Error);

            return new List<UserPost>();
        }

        public List<UserPost> GetPostsForList(UserList list, int numPosts, UserTabPage page)
        {
            return new List<UserPost>();
        }

        public List<UserPost> SearchFor(string query, int numPosts, UserTabPage page)
        {
            return new List<UserPost>();
        }
    }
}
