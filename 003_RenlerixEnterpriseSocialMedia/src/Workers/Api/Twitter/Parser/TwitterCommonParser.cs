/*
 * Maps a JSON object with a statuses array to UserPost objects, and supplies static helpers that
 * the MassRelevance parser also uses. Parse deserializes into TwitterStatuses, takes the first
 * photo of each tweet as its image, flattens and HTML-decodes the text, and builds the post. The
 * avatar's size follows the global DownloadLargeImages option. TwitterPlace holds the place name
 * that TwitterStatus.GetLocation prefers over the free-text location.
 */
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;


namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser
{
    public class TwitterPlace
    {
        public TwitterPlace()
        {
            Full_Name = string.Empty;
        }

        public string Full_Name { get; set; }
    }

    public class TwitterCommonParser
    {
        private readonly ApplicationController _applicationController;
        private const string LargeTagFormat = "{0}:large";
        private const string MediaTypePhoto = "photo";
        private readonly JavaScriptSerializer serializer;
        public TwitterCommonParser(ApplicationController applicationController)
        {
            _applicationController = applicationController;
            serializer = new JavaScriptSerializer();
        }

        public static string GetMediaUrl(TwitterEntities entities)
        {
            if (entities == null)
            {
                return string.Empty;
            }

            var media = entities.Media;
            // Media starts with one null slot, and the JSON may set it to null, so a missing media
            // array is skipped here.
            if (media != null && media.Length > 0)
            {
                TwitterMedia firstItem = media[0];
                if (firstItem != null && firstItem.Type == MediaTypePhoto)
                {
                    // Only the first media entry counts, and only if it is a photo: a Media_Url of
                    // pic.jpg gives pic.jpg:large, while a non-photo first item gives an empty
                    // string.
                    return string.Format(LargeTagFormat, firstItem.Media_Url);
                }
            }

            return string.Empty;
        }

        public IEnumerable<UserPost> Parse(string line)
        {
            // Deserialization runs at once, but the per-tweet mapping is deferred until the caller
            // enumerates; TwitterParserManager does that with ToList inside its try block. A tweet
            // whose Text or User is null makes that enumeration throw instead of skipping the
            // tweet.
            return serializer
                .Deserialize<TwitterStatuses>(line)
                .Statuses
                .Select(post => new { post, mediaUrl = GetMediaUrl(post.Entities) })
                .Select(a => new { a, message = HttpUtility.HtmlDecode(a.post.Text.RemoveLineBreaks(" ")) })
                .Select(a => new { a, createdPost = CreatePost(a.a.post, a.message, a.a.mediaUrl) })
                .Where(a => a.createdPost != null)
                .Select(a => a.createdPost);
        }

        public static string ParseImageOrigin(string imageOrigin, bool large)
        {
            if (large && !string.IsNullOrEmpty(imageOrigin))
            {
                // Removing _normal gives the full-size avatar, e.g. photo_normal.jpg becomes
                // photo.jpg; every occurrence is removed, and null or empty input, or large set to
                // false, returns the input unchanged.
                return imageOrigin.Replace("_normal", string.Empty);
            }
            return imageOrigin;
        }

        /// <summary>
        /// The id and names come straight from the status, TwitterDateParser converts the
        /// Created_At text, and Location prefers the place name through GetLocation.
        /// </summary>
        private UserPost CreatePost(TwitterStatus post, string message, string mediaUrl)
        {
            return new UserPost
            {
                Id = post.Id,
                Text = message,
                OriginalText = message,
                User = post.User.Screen_Name,
                RealName = post.User.Name,
                AvatarUrl = ParseImageOrigin(post.User.Profile_Image_Url, _applicationController.MainController.GlobalOptions.Playback.DownloadLargeImages),
                PostImageUrl = mediaUrl,
                OriginalPostImageUrl = mediaUrl,
                CreatedAt = TwitterDateParser.Parse(post.Created_At),
                PostType = SocialMediaDataSourceType.TwitterAccount,
                Outputted = false,
                Location = post.GetLocation()
            };
        }
    }
}
