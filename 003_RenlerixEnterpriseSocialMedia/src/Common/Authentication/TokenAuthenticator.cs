using System.Text.RegularExpressions;

namespace Renlerix.Enterprise.SocialMedia.Common.Authentication
{
    /// <summary>
    /// Shows a sign-in page address and takes the access token: either the token itself or the
    /// address the browser ended on, whose access_token parameter is read.
    /// </summary>
    public abstract class TokenAuthenticator : EntryDialog
    {
        private static readonly Regex AccessTokenPattern = new Regex(@"access_token=([^&#]*)");

        protected TokenAuthenticator(string title)
            : base(title, "Open this page and sign in, then paste the address that the browser ends on (or the access token):")
        {
            Token = string.Empty;
        }

        public string Token { get; private set; }

        public void StartAuthentication(string authenticationUrl)
        {
            string entry = Prompt(authenticationUrl);
            Match match = AccessTokenPattern.Match(entry);
            Token = match.Success ? System.Uri.UnescapeDataString(match.Groups[1].Value) : entry;
        }
    }
}
