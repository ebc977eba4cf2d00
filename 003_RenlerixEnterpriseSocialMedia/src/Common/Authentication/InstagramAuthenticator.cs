/*
 * A token authenticator for Instagram that passes its resource title to the base class; it adds no
 * members, so TokenAuthenticator already provides whatever IInstagramAuth requires.
 */
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication;

namespace Renlerix.Enterprise.SocialMedia.Common.Authentication
{
    public class InstagramAuthenticator : TokenAuthenticator, IInstagramAuth
    {
        public InstagramAuthenticator() : base(Resources.InstagramAuthenticatorTitle)
        {
        }
    }
}
