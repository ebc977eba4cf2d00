using System;
using System.Collections.Generic;
using System.Web;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Common.Api
{
    /// <summary>
    /// Twitter's OAuth 1.0a endpoints and the PIN sign-in: a request token, the authorize page
    /// that shows the PIN, and the access token that the PIN buys. Every API call is signed with
    /// GetAuthHeader.
    /// </summary>
    public class TwitterApi : IApi
    {
        private const string ConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
        private const string ConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";
        private const string RequestTokenUrl = "https://api.twitter.com/oauth/request_token";
        private const string AuthorizeUrlFormat = "https://api.twitter.com/oauth/authorize?oauth_token={0}&screen_name={1}&force_login=true";
        private const string AccessTokenUrl = "https://api.twitter.com/oauth/access_token";

        public OAuthManager GetAuthenticator()
        {
            return new OAuthManager { ConsumerKey = ConsumerKey, ConsumerSecret = ConsumerSecret };
        }

        public OAuthManager GetAuthenticator(string token, string tokenSecret)
        {
            OAuthManager authenticator = GetAuthenticator();
            authenticator.Token = token;
            authenticator.TokenSecret = tokenSecret;
            return authenticator;
        }

        /// <summary>
        /// Without an authenticator the GET request is signed with the application's keys alone.
        /// </summary>
        protected string GetAuthHeader(OAuthManager authenticator, string url)
        {
            return (authenticator ?? GetAuthenticator()).GenerateAuthzHeader(url, Method.GET);
        }

        /// <summary>
        /// Stores the request token and its secret in the authenticator. The callback "oob" makes
        /// Twitter show a PIN instead of redirecting.
        /// </summary>
        public void AcquireRequestToken(OAuthManager authenticator, string username)
        {
            var callback = new Dictionary<string, string> { { "oauth_callback", "oob" } };
            Response response = ResponseFetcher.Fetch(RequestTokenUrl, Method.POST,
                                                      authenticator.GenerateAuthzHeader(RequestTokenUrl, Method.POST, callback));
            ReadTokens(authenticator, response, username);
        }

        public string AcquirePinUrl(OAuthManager authenticator, string username)
        {
            return string.Format(AuthorizeUrlFormat, Uri.EscapeDataString(authenticator.Token), Uri.EscapeDataString(username));
        }

        /// <summary>
        /// Exchanges the PIN (the OAuth verifier) for the account's access token and secret, which
        /// replace the request token in the authenticator.
        /// </summary>
        public bool AcquireAccessToken(OAuthManager authenticator, string pin, string username)
        {
            var verifier = new Dictionary<string, string> { { "oauth_verifier", pin } };
            Response response = ResponseFetcher.Fetch(AccessTokenUrl, Method.POST,
                                                      authenticator.GenerateAuthzHeader(AccessTokenUrl, Method.POST, verifier));
            return ReadTokens(authenticator, response, username);
        }

        /// <summary>
        /// The reply is a form-encoded body: oauth_token=...&amp;oauth_token_secret=...
        /// </summary>
        private static bool ReadTokens(OAuthManager authenticator, Response response, string username)
        {
            string token = response.Success ? HttpUtility.ParseQueryString(response.Line)["oauth_token"] : null;
            if (string.IsNullOrEmpty(token))
            {
                LogManager.Log("TwitterApi", string.Format("Twitter sign-in failed for {0}\n{1}", username, response.Line), response.Exception, LogLevel.Error);
                return false;
            }

            authenticator.Token = token;
            authenticator.TokenSecret = HttpUtility.ParseQueryString(response.Line)["oauth_token_secret"] ?? string.Empty;
            return true;
        }
    }
}
