/*
 * Disposable Instagram authenticator that is started with an authentication URL and then exposes a
 * Token.
 */
using System;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
  public interface IInstagramAuth : IDisposable
  {
    void StartAuthentication(string authenticationUrl);
    string Token { get; }
  }
}
