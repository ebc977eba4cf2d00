using System;
using System.IO;
using System.Net;
using System.Text;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Common.Factories;

namespace Renlerix.Enterprise.SocialMedia.Common.Api
{
    /// <summary>
    /// Sends a request through WebRequestFactory and reads the whole reply. It never throws: a
    /// failure comes back as a Response whose Success is false, with the exception and any error
    /// body.
    /// </summary>
    public static class ResponseFetcher
    {
        private const int Timeout = 30000;
        private const string RateLimitHeader = "x-rate-limit-remaining";

        public static Response Fetch(string url)
        {
            return Fetch(url, Method.GET, string.Empty);
        }

        public static Response Fetch(string url, Method method)
        {
            return Fetch(url, method, string.Empty);
        }

        /// <summary>
        /// An empty authHeader sends no Authorization header. A POST is sent with an empty form
        /// body.
        /// </summary>
        public static Response Fetch(string url, Method method, string authHeader)
        {
            var response = new Response();

            try
            {
                var request = (HttpWebRequest)WebRequestFactory.Create(url, Timeout);
                request.Method = method.ToString().ToUpperInvariant();

                if (!string.IsNullOrEmpty(authHeader))
                {
                    request.Headers[HttpRequestHeader.Authorization] = authHeader;
                }

                if (method == Method.POST)
                {
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = 0;
                }

                using (var webResponse = (HttpWebResponse)request.GetResponse())
                {
                    Read(webResponse, response);
                }

                response.Success = true;
            }
            catch (WebException e)
            {
                response.Exception = e;

                // An error status still carries a body that the callers read (the reason of the
                // refusal).
                if (e.Response != null)
                {
                    using (e.Response)
                    {
                        Read((HttpWebResponse)e.Response, response);
                    }
                }
            }
            catch (Exception e)
            {
                response.Exception = e;
            }

            return response;
        }

        private static void Read(HttpWebResponse webResponse, Response response)
        {
            int limit;
            if (int.TryParse(webResponse.Headers[RateLimitHeader], out limit))
            {
                response.Limit = limit;
            }

            using (var reader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
            {
                response.Line = reader.ReadToEnd();
            }
        }
    }
}
