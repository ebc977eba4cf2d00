namespace Renlerix.Enterprise.SocialMedia.Common.Factories
{
    /// <summary>
    /// How web requests reach the internet: directly, through the system (Internet Explorer) proxy,
    /// or through a proxy given in the options.
    /// </summary>
    public enum ProxyType
    {
        NoProxy,
        IeProxy,
        CustomProxy
    }
}
