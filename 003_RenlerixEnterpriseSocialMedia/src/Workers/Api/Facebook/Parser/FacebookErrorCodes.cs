/*
 * Facebook API error numbers. Two are top-level codes, for OAuth and for a missing Graph access
 * token, and six are subcode constants for token and account problems.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
  public static class FacebookErrorCodes
  {
    public const int OAuthErrorCode = 190;
    public const int GraphAccessTokenMissingErrorCode = 2500;

    public const int AppNotInstalledSubCode = 458;
    public const int InvalidAccessTokenSubCode = 467;
    public const int PasswordChangedSubCode = 460;
    public const int TokenExpiredSubCode = 463;
    public const int UnconfirmedUserSubCode = 464;
    public const int UserCheckpointedSubCode = 459;
  }
}
