/*
 * A token authenticator for Facebook that differs from its base only by the title it passes from
 * the resources.
 */
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.Common.Authentication
{
    public class FacebookAuthenticator : TokenAuthenticator
    {
        public FacebookAuthenticator() : base(Resources.FacebookAuthenticatorTitle)
        {
        }
    }
}
