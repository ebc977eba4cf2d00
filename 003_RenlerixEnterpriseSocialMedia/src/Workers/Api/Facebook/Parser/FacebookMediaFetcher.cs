/*
 * Finds the image URL of a photo post by requesting the object's images field from the Graph API
 * and picking the largest rendition. One lazily created instance is shared, and FacebookParser
 * calls it once per status. Non-photo posts and missing object ids return an empty string without
 * any request. A failed request or an unreadable body is logged with the token masked and also
 * yields an empty string.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser;
using Renlerix.Enterprise.SocialMedia.Workers.Api.MassRelevance.Parser;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookMediaFetcher
    {
        private const string ImageRequestUrl = @"https://graph.facebook.com/v2.7/{0}?fields=images&access_token={1}";
        private const string MediaTypePhoto = "photo";

        private readonly System.Web.Script.Serialization.JavaScriptSerializer serializer;

        private static FacebookMediaFetcher instance;

        private FacebookMediaFetcher()
        {
            serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        }

        public static FacebookMediaFetcher Instance
        {
            // Created on first access and then reused.
            get { return instance ?? (instance = new FacebookMediaFetcher()); }
        }

        public string GetMediaImageUrl(FacebookStatus status, string accessToken)
        {
            return GetImageUrl(status.Type, status.Object_Id, accessToken);
        }

        public string GetMediaImageUrl(MassRelevanceStatus status)
        {
            // MassRelevance statuses are looked up with an empty access token.
            return GetImageUrl(status.Type, status.Object_Id, string.Empty);
        }

        private string GetImageUrl(string type, string objectId, string accessToken)
        {
            // Only the type "photo" with an object id leads to a request.
            if (type != MediaTypePhoto || string.IsNullOrEmpty(objectId))
            {
                return string.Empty;
            }

            var requestUrl = string.Format(ImageRequestUrl, objectId, accessToken);
            var response = ResponseFetcher.Fetch(requestUrl);

            // Exceptions from parsing are swallowed and fall through to the log entry below.
            try
            {
                if (response.Success)
                {
                    return ParseImage(response.Line);
                }
            }
            catch
            {
            }
            LogManager.Log("FacebookMediaFetcher", string.Format("Failed to fetch image from {0}", MaskAccessToken(requestUrl)), response.Exception, LogLevel.Error);
            return string.Empty;
        }

        private static string MaskAccessToken(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            return Regex.Replace(url, @"access_token=[^&]*", "access_token=***");
        }

        private string ParseImage(string line)
        {
            var images = serializer.Deserialize<FacebookImages>(line);
            // No renditions means no image URL.
            if (images.Images == null || images.Images.Count == 0)
            {
                return string.Empty;
            }
            // The largest by area wins: renditions of 720x720 and 130x130 give the 720x720 source.
            return images.Images.OrderByDescending(i => i.Size).FirstOrDefault().Source;
        }
    }
}
