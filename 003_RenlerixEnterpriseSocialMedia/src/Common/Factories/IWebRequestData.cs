namespace Renlerix.Enterprise.SocialMedia.Common.Factories
{
    /// <summary>
    /// The proxy settings that WebRequestFactory applies to every request it creates.
    /// </summary>
    public interface IWebRequestData
    {
        bool HasProxyCredentials { get; }
        string ProxyUsername { get; }
        string DecryptedProxyPassword { get; }
        string ProxyAddress { get; }
        int ProxyPort { get; }
        ProxyType ProxyType { get; }
    }
}
