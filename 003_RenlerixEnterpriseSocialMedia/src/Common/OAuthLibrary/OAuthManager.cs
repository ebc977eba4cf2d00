using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Renlerix.Enterprise.SocialMedia.Common.Enums;

namespace Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary
{
    /// <summary>
    /// Holds an account's token and signs requests with OAuth 1.0a (HMAC-SHA1). Sources that use
    /// only an access token (Facebook, Instagram) keep it in Token and never sign.
    /// </summary>
    public class OAuthManager
    {
        private const string UnreservedCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-._~";
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public OAuthManager() : this(string.Empty)
        {
        }

        public OAuthManager(string token)
        {
            Token = token;
            TokenSecret = string.Empty;
            ConsumerKey = string.Empty;
            ConsumerSecret = string.Empty;
        }

        public string Token { get; set; }
        public string TokenSecret { get; set; }
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }

        /// <summary>
        /// Builds the Authorization header of a request. The query of the url is signed with the
        /// oauth_ parameters; extraParameters adds protocol parameters such as oauth_callback or
        /// oauth_verifier. The nonce and timestamp are made fresh unless given. oauth_token is sent
        /// only when there is a token.
        /// </summary>
        public string GenerateAuthzHeader(string url, Method method, IDictionary<string, string> extraParameters = null, string nonce = null, string timestamp = null)
        {
            var oauthParameters = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                { "oauth_consumer_key", ConsumerKey },
                { "oauth_nonce", nonce ?? Guid.NewGuid().ToString("N") },
                { "oauth_signature_method", "HMAC-SHA1" },
                { "oauth_timestamp", timestamp ?? ((long)(DateTime.UtcNow - Epoch).TotalSeconds).ToString(CultureInfo.InvariantCulture) },
                { "oauth_version", "1.0" }
            };

            if (!string.IsNullOrEmpty(Token))
            {
                oauthParameters["oauth_token"] = Token;
            }

            if (extraParameters != null)
            {
                foreach (KeyValuePair<string, string> parameter in extraParameters)
                {
                    oauthParameters[parameter.Key] = parameter.Value;
                }
            }

            oauthParameters["oauth_signature"] = Sign(url, method, oauthParameters);

            return "OAuth " + string.Join(", ", oauthParameters.Select(p => string.Format("{0}=\"{1}\"", Encode(p.Key), Encode(p.Value))));
        }

        /// <summary>
        /// The signature base string is the method, the url without query and the sorted, encoded
        /// parameters of the query and the protocol, each part encoded and joined by '&amp;'. The key
        /// is the encoded consumer secret and token secret joined by '&amp;'.
        /// </summary>
        private string Sign(string url, Method method, IEnumerable<KeyValuePair<string, string>> oauthParameters)
        {
            var uri = new Uri(url);
            var parameters = new List<KeyValuePair<string, string>>();

            int queryStart = url.IndexOf('?');
            if (queryStart >= 0)
            {
                string query = url.Substring(queryStart + 1).Split('#')[0];
                foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int equals = pair.IndexOf('=');
                    string name = equals < 0 ? pair : pair.Substring(0, equals);
                    string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
                    parameters.Add(new KeyValuePair<string, string>(Encode(Decode(name)), Encode(Decode(value))));
                }
            }

            parameters.AddRange(oauthParameters.Select(p => new KeyValuePair<string, string>(Encode(p.Key), Encode(p.Value))));

            string normalized = string.Join("&", parameters.OrderBy(p => p.Key, StringComparer.Ordinal)
                                                           .ThenBy(p => p.Value, StringComparer.Ordinal)
                                                           .Select(p => p.Key + "=" + p.Value));
            string signatureBase = string.Format("{0}&{1}&{2}", method.ToString().ToUpperInvariant(),
                                                 Encode(uri.GetLeftPart(UriPartial.Path)), Encode(normalized));

            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Encode(ConsumerSecret) + "&" + Encode(TokenSecret))))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(signatureBase)));
            }
        }

        /// <summary>
        /// Percent-encodes every UTF-8 byte outside the unreserved characters, in upper case.
        /// </summary>
        private static string Encode(string value)
        {
            var encoded = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? string.Empty))
            {
                if (UnreservedCharacters.IndexOf((char)b) >= 0)
                {
                    encoded.Append((char)b);
                }
                else
                {
                    encoded.AppendFormat("%{0:X2}", b);
                }
            }

            return encoded.ToString();
        }

        private static string Decode(string value)
        {
            return Uri.UnescapeDataString(value.Replace('+', ' '));
        }
    }
}
