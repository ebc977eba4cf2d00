/*
 * Turns a raw JSON array of statuses from several networks into UserPost objects. Parse wraps the
 * array in an object with a data key so JavaScriptSerializer can bind it to MassRelevanceFeed. It
 * then sends each status through GetUserPost, which picks a Facebook, Instagram or Twitter builder
 * from the Network field and drops any status that has no id or throws while mapping. All three
 * builders end in CreateUserPost, which cleans the text and fills the current and original text
 * and image fields with the same values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Twitter.Parser;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.MassRelevance.Parser
{
    public class MassRelevanceParser
    {
        private readonly ApplicationController _applicationController;
        /// <summary>
        /// Double braces are literal braces for string.Format, so an input of [{...}] becomes
        /// {"data": [{...}] }.
        /// </summary>
        private const string LineFormat = "{{\"data\": {0} }}";
        private const string FacebookNetwork = "facebook";
        private const string InstagramNetwork = "instagram";
        private readonly JavaScriptSerializer serializer;

        public MassRelevanceParser(ApplicationController applicationController)
        {
            _applicationController = applicationController;
            serializer = new JavaScriptSerializer();
        }

        public List<UserPost> Parse(string line)
        {
            // The serializer binds a root object, so the bare array is first given the data key
            // that fills MassRelevanceFeed.Data.
            line = string.Format(LineFormat, line);

            // Statuses rejected by GetUserPost come back as null and are filtered out, so one bad
            // item shrinks the list rather than failing the whole parse; JSON that is malformed as
            // a whole still throws from Deserialize.
            return serializer.Deserialize<MassRelevanceFeed>(line)
                .Data
                .Select(post => new {post, userPost = GetUserPost(post)})
                .Where(a => a.userPost != null)
                .Select(a => a.userPost)
                .ToList();
        }

        private UserPost GetUserPost(MassRelevanceStatus post)
        {
            try
            {
                // Facebook statuses carry their id in Facebook_Id and the others in Id; a status
                // is skipped only when both are empty.
                if (string.IsNullOrEmpty(post.Id) && string.IsNullOrEmpty(post.Facebook_Id))
                {
                    return null;
                }

                // Network defaults to an empty string, so a status without a network field falls
                // to the Twitter builder; ToLower makes the match case-insensitive, e.g.
                // "Instagram" selects the Instagram branch.
                switch (post.Network.ToLower())
                {
                    case FacebookNetwork:
                        return GetFacebookPost(post);
                    case InstagramNetwork:
                        return GetInstagramPost(post);
                    default:
                        return GetTwitterPost(post);
                }
            }
            catch (Exception)
            {
                // Any exception from a builder, such as a null nested object set by the JSON,
                // discards only this status.
                return null;
            }
        }

        private UserPost GetInstagramPost(MassRelevanceStatus post)
        {
            // The caption text becomes the message and the standard-resolution image the post
            // image; the username and full name both come from User.
            return CreateUserPost(post.Caption.Text, post.Id, post.User.Username, post.User.Full_Name,
                                  InstagramParser.ParseDate(post.Created_Time), post.User.Profile_Picture,
                                  post.Images.Standard_Resolution.Url, SocialMediaDataSourceType.Instagram);
        }

        private UserPost GetFacebookPost(MassRelevanceStatus post)
        {
            // A Facebook status has only one From name, so it fills both the user and real-name
            // fields. The date parser gets both the updated and created times, and the avatar size
            // follows the global DownloadLargeImages playback option.
            return CreateUserPost(post.Message, post.Facebook_Id, post.From.Name, post.From.Name,
                                  FacebookParser.ParseDate(post.Updated_Time, post.Created_Time),
                                  FacebookParser.GetImageUrl(post.From.Id, _applicationController.MainController.GlobalOptions.Playback.DownloadLargeImages),
                                  FacebookMediaFetcher.Instance.GetMediaImageUrl(post),
                                  SocialMediaDataSourceType.FacebookAccount);
        }

        private UserPost GetTwitterPost(MassRelevanceStatus post)
        {
            // Reuses the shared Twitter helpers: the avatar URL may switch to its large variant,
            // and the post image is the first photo in Entities, or empty.
            return CreateUserPost(post.Text, post.Id, post.User.Screen_Name, post.User.Name,
                                  Common.Api.TwitterDateParser.Parse(post.Created_At),
                                  TwitterCommonParser.ParseImageOrigin(post.User.Profile_Image_Url, _applicationController.MainController.GlobalOptions.Playback.DownloadLargeImages), 
                                  TwitterCommonParser.GetMediaUrl(post.Entities),
                                  SocialMediaDataSourceType.TwitterAccount);
        }

        private UserPost CreateUserPost(string message, string id, string username, string realname, DateTime dateTime,
                                        string imageOrigin, string mediaUrl, SocialMediaDataSourceType postType)
        {
            // The RemoveLineBreaks extension is called with a space as the replacement before HTML
            // entities such as &amp; are decoded. The decoded text fills both Text and
            // OriginalText, and Outputted starts false for every new post.
            string parsedMessage = HttpUtility.HtmlDecode(message.RemoveLineBreaks(" "));
            return new UserPost
            {
                Id = id,
                Text = parsedMessage,
                OriginalText = parsedMessage,
                User = username,
                RealName = realname,
                CreatedAt = dateTime,
                AvatarUrl = imageOrigin,
                PostImageUrl = mediaUrl,
                OriginalPostImageUrl = mediaUrl,
                PostType = postType,
                Outputted = false
            };
        }
    }
}
