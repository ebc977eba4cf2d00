namespace Renlerix.Enterprise.SocialMedia.Common.Authentication
{
    /// <summary>
    /// The retry after a failed sign-in. Both Instagram sign-ins take the token by hand, as no
    /// browser is built into the program.
    /// </summary>
    public class InstagramAuthenticatorManual : InstagramAuthenticator
    {
    }
}
