using System;

namespace Renlerix.Enterprise.SocialMedia.Common.Api
{
    /// <summary>
    /// The result of one request. Line holds the whole body, also when the server answered with an
    /// error status; Limit is the remaining rate limit the server reported, or -1 without one.
    /// </summary>
    public class Response
    {
        public Response()
        {
            Line = string.Empty;
            Limit = -1;
        }

        public bool Success { get; set; }
        public string Line { get; set; }
        public Exception Exception { get; set; }
        public int Limit { get; set; }
    }
}
