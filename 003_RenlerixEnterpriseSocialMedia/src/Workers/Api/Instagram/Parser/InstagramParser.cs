/*
 * Deserializes Instagram JSON response bodies into the Instagram* types with a
 * JavaScriptSerializer and maps them to UserPost and UserList objects. Each parse method maps
 * every item through CreatePost or CreateList and drops any item whose mapping returned null.
 * Mapping returns null for a null item or for any exception while reading its fields, so one
 * malformed item does not lose the rest of the batch. Deserialization exceptions are not caught
 * here; they reach the caller. Timestamps go through ParseDate, which substitutes the current time
 * when a timestamp is missing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Instagram.Parser
{
    #region Using Directives

    using MivaTro.Enterprise.Infrastructure.Extensions;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Objects.Filters;
    using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;

    #endregion

    public class InstagramParser
    {
        /// <summary>
        /// Captured once when the type is first used and reused for every ParseDate call.
        /// </summary>
        private static readonly CultureInfo CurrentCulture = CultureInfo.CurrentCulture;
        private readonly JavaScriptSerializer serializer;

        public InstagramParser()
        {
            serializer = new JavaScriptSerializer();
        }

        /// <summary>
        /// An empty timestamp yields DateTime.Now. Otherwise the value is converted with
        /// DateTimeFromUnixTimestamp, rendered with ToString(), and parsed back using the captured
        /// culture.
        /// </summary>
        public static DateTime ParseDate(string createdTime)
        {
            if (string.IsNullOrEmpty(createdTime))
            {
                return DateTime.Now;
            }

            return DateTime.Parse(createdTime.DateTimeFromUnixTimestamp().ToString(), CurrentCulture);
        }

        public List<UserPost> ParseCommentsToUserPosts(string line)
        {
            // Pairs each comment with its mapped post in an anonymous type, keeps the non-null
            // posts and materializes them.
            return (from comment in serializer.Deserialize<InstagramComments>(line).Data
                    select new { comment, createdPost = CreatePost(comment) }
                   into post
                    where post.createdPost != null
                    select post.createdPost)
                   .ToList();
        }

        public List<UserPost> ParseFeedToUserPosts(string line, out InstagramPagination pagination)
        {
            var feed   = serializer.Deserialize<InstagramFeed>(line);
            var posts  = from post in feed.Data
                         select new { post, createdPost = CreatePost(post) }
                         into eachPost
                         where eachPost.createdPost != null
                         select eachPost.createdPost;

            // A null Pagination is replaced with an empty one, so callers can test its fields
            // without a null check and stop paging.
            pagination = feed.Pagination ?? new InstagramPagination();
            return posts.ToList();
        }

        public List<UserList> ParseToUserLists(string line, Account account)
        {
            // Each feed post becomes a selectable list whose comments GetPostsForList fetches
            // later.
            return (from list in serializer.Deserialize<InstagramFeed>(line).Data
                    select new { list, createdList = CreateList(list, account) }
                   into eachList
                    where eachList.createdList != null
                    select eachList.createdList)
                   .ToList();
        }

        /// <summary>
        /// The list keeps the post id and the account's access token, which is what GetPostsForList
        /// needs to request the comments. A caption that is empty after line breaks are replaced
        /// gives the list the post id as its name. A missing Caption is covered by its getter; any
        /// other failure returns null.
        /// </summary>
        private static UserList CreateList(InstagramPost post, Account account)
        {
            if (post == null)
            {
                return null;
            }

            try
            {
                var text = post.Caption.Text.RemoveLineBreaks(" ");
                return new UserList
                {
                    Id = post.Id,
                    Name = string.IsNullOrEmpty(text) ? post.Id : text,
                    SocialMediaDataSourceType = account.SocialMediaDataSourceType,
                    FilterType = FilterType.InstagramList,
                    AccessToken = account.AccessToken,
                    CreatedAt = ParseDate(post.Created_Time),
                    ParentAccount = new ParentAccount
                    {
                        Name = account.Name,
                        SocialMediaDataSourceType = account.SocialMediaDataSourceType
                    }
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Comment posts carry no image, video or location, only text, author and time.
        /// </summary>
        private static UserPost CreatePost(InstagramComment comment)
        {
            if (comment == null)
            {
                return null;
            }

            try
            {
                var text = comment.Text.RemoveLineBreaks(" ");
                return new UserPost
                {
                    Text = text,
                    OriginalText = text,
                    User = comment.From.Username,
                    RealName = comment.From.Full_Name,
                    Id = comment.Id,
                    CreatedAt = ParseDate(comment.Created_Time),
                    AvatarUrl = comment.From.Profile_Picture,
                    Outputted = false,
                    PostType = SocialMediaDataSourceType.Instagram
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Any null nested object except Caption, such as User, Images or Videos, throws inside the
        /// try. The post is then dropped, not returned partly filled.
        /// </summary>
        private static UserPost CreatePost(InstagramPost post)
        {
            if (post == null)
            {
                return null;
            }

            try
            {
                var text = post.Caption.Text.RemoveLineBreaks(" ");
                return new UserPost
                {
                    Text                = text,
                    OriginalText        = text,
                    User                = post.User.Username,
                    RealName            = post.User.Full_Name,
                    Id                  = post.Id,
                    CreatedAt           = ParseDate(post.Created_Time),
                    AvatarUrl           = post.User.Profile_Picture,
                    PostImageUrl        = post.Images.Standard_Resolution.Url,
                    OriginalPostImageUrl= post.Images.Standard_Resolution.Url,
                    PostVideo           = ConvertToPostVideo(post.Videos),
                    Outputted           = false,
                    PostType            = SocialMediaDataSourceType.Instagram,
                    Location = post.LocationName
                };
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Prefers the standard resolution and falls back to the low one; with neither URL present
        /// it returns an empty PostVideo. A null Videos or a null resolution entry throws here,
        /// which CreatePost catches.
        /// </summary>
        private static PostVideo ConvertToPostVideo(InstagramVideos videos)
        {
            var video = new PostVideo();
            if (!string.IsNullOrEmpty(videos.Standard_Resolution.Url))
            {
                video = new PostVideo
                {
                    Url = videos.Standard_Resolution.Url,
                    Width = videos.Standard_Resolution.Width,
                    Height = videos.Standard_Resolution.Height
                };
            }
            else if (!string.IsNullOrEmpty(videos.Low_Resolution.Url))
            {
                video = new PostVideo
                {
                    Url = videos.Low_Resolution.Url,
                    Width = videos.Low_Resolution.Width,
                    Height = videos.Low_Resolution.Height
                };
            }

            return video;
        }

        /// <summary>
        /// Returns the Id of the first user whose Username matches name under EqualsIgnoreCase.
        /// Null users and users without a username or id are skipped, and null is returned when
        /// none match.
        /// </summary>
        public string ParseId(string line, string name)
        {
            foreach (var user in serializer.Deserialize<InstagramUserFeed>(line).Data)
            {
                if (user != null && 
                   !string.IsNullOrEmpty(user.Username) &&
                   !string.IsNullOrEmpty(user.Id) && 
                    user.Username.EqualsIgnoreCase(name))
                {
                    return user.Id;
                }
            }

            return null;
        }
    }
}
