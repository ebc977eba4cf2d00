/*
 * Converts Graph API JSON into application objects with a JavaScriptSerializer. Feed statuses
 * become UserList entries, one per status that has a message. They can instead become UserPost
 * entries, each with a flattened, HTML-decoded message, a sender avatar URL and, for photos, an
 * image URL from FacebookMediaFetcher. Error bodies map to a FailReason, which FacebookAccountApi
 * uses to decide whether to expire authentication. Statuses that throw while converting, or that
 * have neither text nor image, are left out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Factories;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook.Parser
{
    public class FacebookParser
    {
        private const string ImageUrlFormat = @"https://graph.facebook.com/{0}/picture";
        private const string LargeImageUrlFormat = @"https://graph.facebook.com/{0}/picture?width=600&height=600";

        private readonly System.Web.Script.Serialization.JavaScriptSerializer serializer;
        /// <summary>
        /// Captured once when the type initializes, so dates are parsed with the culture current at
        /// that moment.
        /// </summary>
        private static readonly CultureInfo CurrentCulture;
        private readonly ApplicationController applicationController;

        static FacebookParser()
        {
            CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
        }

        public FacebookParser(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
            serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        }

        public static string GetImageUrl(string id, bool largeImage)
        {
            return string.Format(largeImage ? LargeImageUrlFormat : ImageUrlFormat, id);
        }

        public static DateTime ParseDate(string updateTime, string createdTime)
        {
            // Created time is preferred over update time, and the current time is used when both
            // are empty.
            if (!string.IsNullOrEmpty(createdTime))
            {
                // DateTime.Parse throws on text it cannot read. CreatePost catches that and drops
                // the status; from ParseToUserLists the exception reaches the catch in
                // GetUserListsFor.
                return DateTime.Parse(createdTime, CurrentCulture);
            }
            if (!string.IsNullOrEmpty(updateTime))
            {
                return DateTime.Parse(updateTime, CurrentCulture);
            }
            return DateTime.Now;
        }

        public List<UserList> ParseToUserLists(string line, Account account)
        {
            var statuses = serializer.Deserialize<FacebookFeed>(line);
            // Statuses without a message are skipped. Each remaining status becomes a list named
            // by its message, with line breaks turned into spaces. The list carries the account's
            // token and a parent reference, so its comments can later be requested with that
            // token.
            return statuses.Data.Where(status => !string.IsNullOrEmpty(status.Message))
                .Select(status => new UserList
                                    {
                                        Id = status.Id,
                                        Name = status.Message.RemoveLineBreaks(" "),
                                        SocialMediaDataSourceType = SocialMediaDataSourceType.FacebookAccount,
                                        FilterType = FilterType.FacebookStatus,
                                        AccessToken = account.AccessToken,
                                        CreatedAt = ParseDate(status.Updated_Time, status.Created_Time),
                                        ParentAccount = new ParentAccount
                                        {
                                            Name = account.Name,
                                            SocialMediaDataSourceType = account.SocialMediaDataSourceType
                                        }
                                    }).ToList();
        }

        public List<UserPost> ParseToUserPostsFromFbFeed(string line, string accessToken, out FacebookPaging paging)
        {
            var wholeFeed = serializer.Deserialize<FacebookFeed>(line);
            // Paging is passed out so GetUserPostsFor can follow Next.
            paging = wholeFeed.Paging;
            return ParseToUserPosts(wholeFeed.Data, accessToken);
        }

        private UserPost CreatePost(FacebookStatus status, string accessToken)
        {
            if (status == null)
            {
                return null;
            }
            try
            {
                // For photo statuses this sends a further Graph request for each status before the
                // post is built.
                var imageUrl = FacebookMediaFetcher.Instance.GetMediaImageUrl(status, accessToken);
                var message = FormatMessage(status.Message);
                // A status with neither text nor image yields null and is filtered out by
                // ParseToUserPosts.
                if (string.IsNullOrEmpty(message) && string.IsNullOrEmpty(imageUrl))
                {
                    return null;
                }
                return new UserPost
                {
                    Id = status.Id,
                    Text = message,
                    OriginalText = message,
                    User = status.From.Name,
                    RealName = status.From.Name,
                    CreatedAt = ParseDate(status.Updated_Time, status.Created_Time),
                    AvatarUrl = GetImageUrl(status.From.Id, applicationController.MainController.GlobalOptions.Playback.DownloadLargeImages),
                    PostImageUrl = imageUrl,
                    OriginalPostImageUrl = imageUrl,
                    Outputted = false,
                    PostType = SocialMediaDataSourceType.FacebookAccount,
                    Location = status.Place.ToString()
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        private string FormatMessage(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                //Remove line breaks AND decode the message
                return HttpUtility.HtmlDecode((message.RemoveLineBreaks(" ")));
            }
            return string.Empty;
        }

        private List<UserPost> ParseToUserPosts(IEnumerable<FacebookStatus> statuses, string accessToken)
        {
            // Pairs each status with its built post, then keeps only the non-null posts.
            return statuses.Select(status => new {status, post = CreatePost(status, accessToken)})
                .Where(a => a.post != null)
                .Select(a => a.post).ToList();
        }

        public FailReason ParseFailReason(string line)
        {
            var exception = serializer.Deserialize<FacebookException>(line);
            // Subcodes are examined only for the OAuth error code. An unlisted subcode under it
            // gives Other, and any other unlisted code gives None.
            switch (exception.Error.Code)
            {
                case FacebookErrorCodes.OAuthErrorCode: //OAuth exceptions
                    switch (exception.Error.Error_SubCode)
                    {
                        case FacebookErrorCodes.AppNotInstalledSubCode:
                            return FailReason.UserHasNotAuthorizedApplication;
                        case FacebookErrorCodes.PasswordChangedSubCode:
                            return FailReason.SessionDeauthorized;
                        case FacebookErrorCodes.TokenExpiredSubCode:
                            return FailReason.SessionExpired;
                        case FacebookErrorCodes.InvalidAccessTokenSubCode:
                            return FailReason.APISessionRequired;
                        case FacebookErrorCodes.UserCheckpointedSubCode:
                        case FacebookErrorCodes.UnconfirmedUserSubCode:
                            return FailReason.ConfirmedUser;
                        default:
                            return FailReason.Other;
                    }
                // A missing access token is reported as a missing permission, which
                // FacebookAccountApi also expires.
                case FacebookErrorCodes.GraphAccessTokenMissingErrorCode:
                    return FailReason.DoesntContainPermission;
                default:
                    return FailReason.None;
            }
        }
    }
}
