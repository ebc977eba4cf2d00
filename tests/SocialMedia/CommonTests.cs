/*
 * Checks the shared social-media plumbing: the OAuth 1.0a Authorization headers from OAuthManager,
 * and how ResponseFetcher handles success and error replies. The signature test fixes the nonce
 * and timestamp. Each header can then be compared with an HMAC-SHA1 the test computes over a
 * hand-written base string, using ParseAuthorization to pull the signature out. The fetch tests
 * run a LocalServer, whose background thread hands every request to a handler until the server is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// OAuth 1.0a signing and ResponseFetcher against a local HttpListener on 127.0.0.1.
    /// </summary>
    public class CommonTests
    {
        // The OAuth Core 1.0 example request (Appendix A), and a search whose query needs
        // decoding and re-encoding ("%23", "+" for a space, a bare "!"); the base strings are
        // written out by hand.
        [Fact]
        public void SignatureFollowsTheOAuthRules()
        {
            var photos = new OAuthManager("nnpp935s01sl7vtp") { TokenSecret = "pfsferu6ol9j7j98", ConsumerKey = "dpx95u4j0o4d8s18", ConsumerSecret = "kd24iq12o263ja94" };
            string header = photos.GenerateAuthzHeader("http://photos.example.net/photos?file=vacation.jpg&size=original", Method.GET, null, "kllo9940pd9333jh", "1191242096");
            // The signing key is the consumer secret and the token secret joined by "&". The base
            // string is the method, the URL without its query, and the parameters sorted by name,
            // with each part percent-encoded.
            string expected = Hmac("kd24iq12o263ja94&pfsferu6ol9j7j98",
                "GET&http%3A%2F%2Fphotos.example.net%2Fphotos&file%3Dvacation.jpg%26oauth_consumer_key%3Ddpx95u4j0o4d8s18%26oauth_nonce%3Dkllo9940pd9333jh" +
                "%26oauth_signature_method%3DHMAC-SHA1%26oauth_timestamp%3D1191242096%26oauth_token%3Dnnpp935s01sl7vtp%26oauth_version%3D1.0%26size%3Doriginal");
            Assert.Equal("tR3+Ty81lMeYAr/Fid0kMTYa/WM=", expected);
            Assert.Equal(expected, ParseAuthorization(header)["oauth_signature"]);
            Assert.StartsWith("OAuth ", header);

            var search = new OAuthManager("tok") { TokenSecret = "ts", ConsumerKey = "ck", ConsumerSecret = "c s" };
            header = search.GenerateAuthzHeader("https://api.twitter.com/1.1/search/tweets.json?q=%23Shout+TV!&count=5", Method.Get, null, "n1", "100");
            // The space in the consumer secret becomes %20 in the key. The query %23Shout+TV! is
            // decoded to #Shout TV! and re-encoded as %23Shout%20TV%21. It is then encoded again
            // inside the base string, so each % becomes %25.
            expected = Hmac("c%20s&ts",
                "GET&https%3A%2F%2Fapi.twitter.com%2F1.1%2Fsearch%2Ftweets.json&count%3D5%26oauth_consumer_key%3Dck%26oauth_nonce%3Dn1" +
                "%26oauth_signature_method%3DHMAC-SHA1%26oauth_timestamp%3D100%26oauth_token%3Dtok%26oauth_version%3D1.0%26q%3D%2523Shout%2520TV%2521");
            Assert.Equal(expected, ParseAuthorization(header)["oauth_signature"]);
        }

        [Fact]
        public void FetchReturnsBodyAndRateLimit()
        {
            using (var server = new LocalServer(context =>
            {
                context.Response.Headers["x-rate-limit-remaining"] = "42";
                // The handler echoes the Authorization header it received plus a non-ASCII
                // character. The assertion then shows both that the header was sent and that the
                // body is read as UTF-8.
                return Reply(context, 200, context.Request.Headers["Authorization"] + " ü");
            }))
            {
                Response response = ResponseFetcher.Fetch(server.BaseUrl + "/feed?x=1", Method.GET, "OAuth a=\"b\"");
                Assert.True(response.Success);
                Assert.Equal("OAuth a=\"b\" ü", response.Line);
                Assert.Equal(42, response.Limit);
                Assert.Null(response.Exception);
            }
        }

        // Workers read the reason of a refusal from the error body.
        [Fact]
        public void FetchKeepsTheBodyOfAnErrorStatus()
        {
            using (var server = new LocalServer(context => Reply(context, 400, "{\"error\":{\"code\":190}}")))
            {
                Response response = ResponseFetcher.Fetch(server.BaseUrl + "/me/feed");
                Assert.False(response.Success);
                Assert.Equal("{\"error\":{\"code\":190}}", response.Line);
                // With no rate-limit header, the error reply is expected to report a limit of -1.
                Assert.Equal(-1, response.Limit);
                Assert.IsType<WebException>(response.Exception);
            }
        }

        private static Dictionary<string, string> ParseAuthorization(string header)
        {
            // Each part is split at its first "=" only, since a Base64 signature may end in "="
            // padding. Quotes are trimmed and the percent-encoding undone so the signature can
            // match the Hmac output.
            return header.Substring("OAuth ".Length).Split(new[] { ", " }, StringSplitOptions.None)
                         .Select(p => p.Split(new[] { '=' }, 2))
                         .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Trim('"')));
        }

        private static string Hmac(string key, string text)
        {
            // Key and text are taken as ASCII bytes; every base string in these tests is ASCII.
            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(text)));
        }

        private static bool Reply(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
            // Always true, so Reply fits the Func<HttpListenerContext, bool> handler that
            // LocalServer takes.
            return true;
        }

        /// <summary>
        /// Answers requests on a free port of 127.0.0.1 with the handler until disposed.
        /// </summary>
        private sealed class LocalServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();

            public LocalServer(Func<HttpListenerContext, bool> handler)
            {
                // Binding a TcpListener to port 0 lets the system pick a free port; the probe is
                // stopped again so the HttpListener can take that port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                BaseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                listener.Prefixes.Add(BaseUrl + "/");
                listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        // GetContext blocks for each request. Once Dispose closes the listener,
                        // GetContext throws and the empty catch ends the loop. IsBackground keeps
                        // the thread from holding the process open.
                        while (true)
                            handler(listener.GetContext());
                    }
                    catch (Exception)
                    {
                    }
                }) { IsBackground = true }.Start();
            }

            public string BaseUrl { get; private set; }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
