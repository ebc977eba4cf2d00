/*
 * Downloads a syndication feed from the account's RSS URL and turns each item into a UserPost.
 * Author, category, date, images and video come from the item, its extension elements and the
 * feed. GetPostsForAccount loads the text with SyndicationFeed through an XmlReader and hands the
 * feed to Parse. Parse builds each message and calls CreatePost, which uses the Get helpers. A
 * failed request, a null feed or a load exception ends in a page status update, a log entry and an
 * empty list. SourceType is virtual, so a subclass can reuse all of this with another default post
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Web;
using System.Xml;
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Rss
{
    public class RssApi : IApi
    {
        private readonly ApplicationController _applicationController;

        public RssApi(ApplicationController applicationController)
        {
            _applicationController = applicationController;
        }

        /// <summary>
        /// Post type for items whose source feed title names no known or custom source; subclasses
        /// override it.
        /// </summary>
        protected virtual SocialMediaDataSourceType SourceType
        {
            get { return SocialMediaDataSourceType.RssFeed; }
        }

        public static string GetText(TextSyndicationContent content)
        {
            // A missing content object yields an empty string, so the HTML cleanup and emptiness
            // checks in Parse never get null.
            return content != null ? content.Text : string.Empty;
        }

        public OAuthManager GetAuthenticator(string token, string tokeSecret)
        {
            // The secret is ignored; only the token is kept.
            return new OAuthManager(token);
        }

        public OAuthManager GetAuthenticator()
        {
            return new OAuthManager();
        }

        public List<UserList> GetListsFor(Account account, UserTabPage page)
        {
            return new List<UserList>();
        }

        public List<UserPost> GetPostsForAccount(Account account, int numPosts, UserTabPage page)
        {
            // The whole feed is read; numPosts is not applied, so every item in the feed becomes a
            // post.
            var response = ResponseFetcher.Fetch(account.RssFeedInfo.Url, Method.GET, string.Empty);
            // Starts as the fetch's own exception, so a failed request is logged with it; an
            // exception while loading replaces it.
            Exception exception = response.Exception;
            try
            {
                if (response.Success)
                {
                    using (var textReader = new System.IO.StringReader(response.Line))
                    {
                        using (var reader = XmlReader.Create(textReader))
                        {
                            SyndicationFeed feed = SyndicationFeed.Load(reader);
                            // A null feed falls through to the error path, just like a failed
                            // request.
                            if (feed != null)
                            {
                                return Parse(feed);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            var status = String.Format(Resources.ServerErrorGenericFormat, Resources.RssFeedPosts, account.Name);
            page.UpdateStatus(status, ProgressBarAction.AsIs);
            LogManager.Log("RssApi", String.Format(ApiController.LogErrorFormat, status, account.RssFeedInfo.Url), exception, LogLevel.Error);

            return new List<UserPost>();
        }

        /// <summary>
        /// Each step wraps the previous anonymous object, which is why later steps reach the item
        /// and title through chains such as a.a.a.a.
        /// </summary>
        private List<UserPost> Parse(SyndicationFeed feed)
        {
            return (from item in feed.Items
                    select new
                               {
                                   item,
                                   title = GetText(item.Title)
                               }
                    into a
                    select new
                               {
                                   a,
                                   rawMessage = GetText(a.item.Content as TextSyndicationContent ?? a.item.Summary)
                               }
                        into a
                        select new
                                   {
                                       a,
                                       rawMessage2 = HttpUtility.HtmlDecode(a.rawMessage.RemoveHtmlTags().RemoveLineBreaks(" "))
                                   }
                            into a
                            select new
                                       {
                                           a,
                                           actualMessage = !string.IsNullOrEmpty(a.rawMessage2) ? a.rawMessage2 : a.a.a.title
                                       }
                                into a
                                select new
                                           {
                                               a,
                                               createdPost = CreatePost(a.a.a.a.item, a.a.a.a.title, feed, a.actualMessage)
                                           }
                                    into a
                                    where a.createdPost != null
                                    select a.createdPost).ToList();
        }

        private UserPost CreatePost(SyndicationItem item, string title, SyndicationFeed feed, string actualMessage)
        {
            // The first call already falls back to the feed's image, because returnOriginal is
            // true. So the 'content' lookup only matters when the feed has no image URL.
            string avatarUrl = GetImageUrl(feed, item, "image", true);
            if (string.IsNullOrEmpty(avatarUrl))
                avatarUrl = GetImageUrl(feed, item, "content", true);

            // Post images try 'postimage' then 'thumbnails' with no feed fallback, so an item with
            // neither gets an empty image URL.
            string postImageUrl = GetImageUrl(feed, item, "postimage", false);
            if (string.IsNullOrEmpty(postImageUrl))
                postImageUrl = GetImageUrl(feed, item, "thumbnails", false);

            var postVideo = GetPostVideo(item);
            // A video with no image gets the blank image name, so the post still has a non-empty
            // image URL.
            if (postVideo != null && string.IsNullOrEmpty(postImageUrl))
                postImageUrl = ImageIo.BlankImageName;

            string customSource;
            // Id and RealName fall back to the title when the item has no Id or GetAuthor finds no
            // author; User always holds the item title. A missing video becomes an empty
            // PostVideo.
            return new UserPost
                       {
                           Id = !string.IsNullOrEmpty(item.Id) ? item.Id : title,
                           AvatarUrl = avatarUrl,
                           PostImageUrl = postImageUrl,
                           OriginalPostImageUrl = postImageUrl,
                           PostVideo = postVideo ?? new PostVideo(),
                           CreatedAt = GetCreatedAt(item),
                           Text = actualMessage,
                           OriginalText = actualMessage,
                           Category = GetCategory(item),
                           User = title,
                           RealName = GetAuthor(item) ?? title,
                           PostType = GetPostType(item, out customSource),
                           CustomSource = customSource,
                           Outputted = false
                       };
        }

        private SocialMediaDataSourceType GetPostType(SyndicationItem item, out string customSource)
        {
            customSource = null;
            // Only a source feed with a non-empty title can change the type; otherwise SourceType
            // applies.
            if (item.SourceFeed != null && item.SourceFeed.Title != null && !string.IsNullOrEmpty(item.SourceFeed.Title.Text))
            {
                string feedName = item.SourceFeed.Title.Text;
                // Matching uses the lower-cased title, so 'Twitter' and 'TWITTER' both map to
                // TwitterAccount.
                switch (feedName.ToLower())
                {
                    case "twitter":
                        return SocialMediaDataSourceType.TwitterAccount;
                    case "facebook":
                        return SocialMediaDataSourceType.FacebookAccount;
                    case "rss":
                        return SocialMediaDataSourceType.RssFeed;
                    case "moderator":
                        return SocialMediaDataSourceType.Moderator;
                    case "youtoo":
                        return SocialMediaDataSourceType.YouToo;
                    case "instagram":
                        return SocialMediaDataSourceType.Instagram;
                    default:
                        // Unknown titles are looked up in their original case among the custom
                        // data sources. A hit marks the post Custom and records the source's Name.
                        var source = _applicationController.CustomDataSources.Get(feedName);
                        if (source != null)
                        {
                            customSource = source.Name;
                            return SocialMediaDataSourceType.Custom;
                        }
                        // No custom source was found, so control leaves the switch and the default
                        // SourceType is used.
                        break;
                }
            }

            return SourceType;
        }

        public List<UserPost> GetPostsForList(UserList list, int numPosts, UserTabPage page)
        {
            return new List<UserPost>();
        }

        public List<UserPost> SearchFor(string query, int numPosts, UserTabPage page)
        {
            return new List<UserPost>();
        }

        private string GetAuthor(SyndicationItem item)
        {
            // Only the first author is read: its name if set, else its email, else null so
            // CreatePost uses the title.
            if (item.Authors.Count > 0)
            {
                string name = item.Authors[0].Name;
                if (!string.IsNullOrEmpty(name))
                    return name;
                string email = item.Authors[0].Email;
                if (!string.IsNullOrEmpty(email))
                    return email;
            }

            return null;
        }

        private string GetCategory(SyndicationItem item)
        {
            // Only the first category's name is used; with none, the result is an empty string.
            if (item.Categories.Count > 0)
            {
                string name = item.Categories[0].Name;
                if (!string.IsNullOrEmpty(name))
                    return name;
            }

            return string.Empty;
        }

        private DateTime GetCreatedAt(SyndicationItem item)
        {
            // Takes the later of the two timestamps in local time; for example, published at 10:00
            // and updated at 12:00 gives 12:00.
            return item.LastUpdatedTime > item.PublishDate ? item.LastUpdatedTime.LocalDateTime : item.PublishDate.LocalDateTime;
        }

        private string GetImageUrl(SyndicationFeed feed, SyndicationItem item, string tag, bool returnOriginal)
        {
            foreach (SyndicationElementExtension extension in item.ElementExtensions)
            {
                // Names are compared case-sensitively, and only the first matching extension is
                // checked. If it has no url attribute, the loop stops and the feed fallback below
                // applies.
                if (extension.OuterName.Equals(tag))
                {
                    XmlAttribute attribute = extension.GetObject<XmlElement>().Attributes["url"];

                    if (attribute != null)
                        return attribute.Value;

                    break;
                }
            }

            // The feed-level image is offered only when returnOriginal is set, which CreatePost
            // does for avatars alone.
            if (feed.ImageUrl != null && !string.IsNullOrEmpty(feed.ImageUrl.OriginalString) && returnOriginal)
                return feed.ImageUrl.OriginalString;

            return string.Empty;
        }

        private PostVideo GetPostVideo(SyndicationItem item)
        {
            foreach (SyndicationElementExtension extension in item.ElementExtensions)
            {
                if (extension.OuterName.Equals("postvideo"))
                {
                    var video = new PostVideo();
                    XmlElement element = extension.GetObject<XmlElement>();
                    // Url, width and height come from attributes; a missing or non-numeric size is
                    // not assigned.
                    if (element.Attributes["url"] != null)
                        video.Url = element.Attributes["url"].Value;

                    int width;
                    if (element.Attributes["width"] != null && int.TryParse(element.Attributes["width"].Value, out width))
                        video.Width = width;

                    int height;
                    if (element.Attributes["height"] != null && int.TryParse(element.Attributes["height"].Value, out height))
                        video.Height = height;

                    // A video needs a URL and a non-zero width and height. For example, width
                    // '640' with height 'auto' fails to parse, so the first postvideo extension is
                    // dropped and null is returned.
                    if (string.IsNullOrEmpty(video.Url) || video.Width == 0 || video.Height == 0)
                        break;

                    return video;
                }
            }

            return null;
        }
    }
}
