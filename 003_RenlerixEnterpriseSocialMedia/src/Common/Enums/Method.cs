namespace Renlerix.Enterprise.SocialMedia.Common.Enums
{
    /// <summary>
    /// The HTTP method of a request. Callers use both spellings, so each name has an alias of the
    /// same value.
    /// </summary>
    public enum Method
    {
        GET,
        POST,
        Get = GET,
        Post = POST
    }
}
