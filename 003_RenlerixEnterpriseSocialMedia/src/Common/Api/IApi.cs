using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;

namespace Renlerix.Enterprise.SocialMedia.Common.Api
{
    /// <summary>
    /// Gives the authenticator of a source, either new or from stored tokens.
    /// </summary>
    public interface IApi
    {
        OAuthManager GetAuthenticator();
        OAuthManager GetAuthenticator(string token, string tokenSecret);
    }
}
