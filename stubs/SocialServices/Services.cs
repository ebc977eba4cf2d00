// The services' answers of the social services stand-in (see ServiceStandIn.cs): Twitter (OAuth
// 1.0a PIN sign-in, search, user timeline, list statuses, with x-rate-limit headers), Facebook Graph
// (feeds, page posts, comments, photo images, pictures), Instagram (recent media of a user or tag,
// user search, comments), MassRelevance streams and RSS/Atom feeds. The reply shapes are those that
// the program's parsers read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;

namespace SocialServices
{
    public partial class ServiceStandIn
    {
        /// <summary>Requests a Twitter token may make to each resource in a 15 minute window.</summary>
        public const int TwitterRateLimit = 180;

        private readonly Dictionary<string, string> requestTokens = new Dictionary<string, string>();
        private readonly Dictionary<string, KeyValuePair<DateTime, int>> rateWindows = new Dictionary<string, KeyValuePair<DateTime, int>>();

        private static Dictionary<string, object> JsonObject(params object[] pairs)
        {
            var value = new Dictionary<string, object>();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                value[(string)pairs[i]] = pairs[i + 1];
            }

            return value;
        }

        private static string Image(string name, int width, int height)
        {
            return string.Format("https://{0}_{1}x{2}.png", name, width, height);
        }

        // ---------------------------------------------------------------- Twitter

        private void Twitter(Request request, string[] path, Reply reply)
        {
            string route = string.Join("/", path);
            // The OAuth header is only read for its values: oauth_signature, timestamp and nonce
            // are never checked, whereas Twitter rejects a request whose signature does not match.
            var oauth = ParseOAuth(request.Authorization);
            string token;
            oauth.TryGetValue("oauth_token", out token);

            if (route == "oauth/request_token" && request.Method == "POST")
            {
                if (string.IsNullOrEmpty(oauth.ContainsKey("oauth_consumer_key") ? oauth["oauth_consumer_key"] : null))
                {
                    TwitterError(reply, 401, 32, "Could not authenticate you.");
                    return;
                }

                string requestToken = "rq" + Sign(Guid.NewGuid().ToString()).Substring(0, 16);
                lock (requestTokens) requestTokens[requestToken] = null;
                reply.Text(string.Format("oauth_token={0}&oauth_token_secret={1}&oauth_callback_confirmed=true", requestToken, Sign(requestToken).Substring(0, 20)));
                return;
            }

            if (route == "oauth/authorize")
            {
                // The page that shows the PIN once the user (screen_name) allows access.
                string requestToken = request.Query["oauth_token"];
                // Twitter's authorize page makes the user sign in and press a button first; here
                // the screen_name query value alone grants access and shows the PIN.
                string user = request.Query["screen_name"];
                lock (requestTokens)
                {
                    if (requestToken == null || !requestTokens.ContainsKey(requestToken) || string.IsNullOrEmpty(user))
                    {
                        reply.Status = 403;
                        reply.Html("<html><body>This page is no longer valid.</body></html>");
                        return;
                    }

                    requestTokens[requestToken] = user;
                }

                reply.Html(string.Format("<html><body><p>You've granted access to Shout as {0}.</p><p>Enter this PIN: <code id=\"oauth_pin\">{1}</code></p></body></html>",
                                         HttpUtility.HtmlEncode(user), Pin(requestToken, user)));
                return;
            }

            if (route == "oauth/access_token" && request.Method == "POST")
            {
                string user = null;
                string verifier;
                oauth.TryGetValue("oauth_verifier", out verifier);
                lock (requestTokens)
                {
                    if (token != null && requestTokens.TryGetValue(token, out user) && user != null && verifier == Pin(token, user))
                    {
                        requestTokens.Remove(token);
                    }
                    else
                    {
                        user = null;
                    }
                }

                if (user == null)
                {
                    reply.Status = 401;
                    reply.Text("Invalid request token.");
                    return;
                }

                string access = Token("twitter", user);
                reply.Text(string.Format("oauth_token={0}&oauth_token_secret={1}&user_id={2}&screen_name={3}",
                                         Uri.EscapeDataString(access), Sign("secret" + access).Substring(0, 20), UserId(user), Uri.EscapeDataString(user)));
                return;
            }

            string account = AccountOf("twitter", token);
            if (string.IsNullOrEmpty(token))
            {
                TwitterError(reply, 400, 215, "Bad Authentication data.");
                return;
            }

            if (account == null)
            {
                TwitterError(reply, 401, 89, "Invalid or expired token.");
                return;
            }

            List<Post> found;
            int count;
            switch (route)
            {
                case "1.1/search/tweets.json":
                    var words = (request.Query["q"] ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Only the from: operator is understood. Every other word, including ones that
                    // start with - and the word OR, must appear in the text or tags, unlike
                    // Twitter's search operators.
                    found = Find("twitter", p => words.All(w => Matches(p, w)));
                    count = Number(request.Query["count"], 15, 100);
                    break;
                case "1.1/statuses/user_timeline.json":
                    string user = request.Query["screen_name"] ?? account;
                    found = Find("twitter", p => Same(p.Account, user));
                    count = Number(request.Query["count"], 20, 200);
                    break;
                case "1.1/lists/statuses.json":
                    string list = request.Query["owner_screen_name"] + "/" + request.Query["slug"];
                    found = Find("twitter", p => Same(p.Account, list));
                    count = Number(request.Query["count"] ?? request.Query["per_page"], 20, 200);
                    break;
                default:
                    TwitterError(reply, 404, 34, "Sorry, that page does not exist.");
                    return;
            }

            if (!CountRequest(token + " " + route, reply))
            {
                return;
            }

            found = After(found, request.Query["max_id"], true);
            string since = request.Query["since_id"];
            if (!string.IsNullOrEmpty(since))
            {
                // since_id is matched as an exact post id, and if no post has it nothing is cut
                // off. Twitter instead compares ids as numbers and returns every status newer than
                // the one given.
                int index = found.FindIndex(p => p.Id == since);
                found = index < 0 ? found : found.Take(index).ToList();
            }

            var statuses = found.Take(count).Select(TwitterStatus).ToList();
            if (route.StartsWith("1.1/search/"))
            {
                // search_metadata holds only count and query here, without the max_id, since_id
                // and next_results fields that Twitter sends.
                reply.Json(JsonObject("statuses", statuses, "search_metadata", JsonObject("count", count, "query", request.Query["q"])));
            }
            else
            {
                reply.Json(statuses);
            }
        }

        /// <summary>
        /// Counts a request against its window and sends the rate-limit headers; false (and
        /// Twitter's error reply) once the window is used up.
        /// </summary>
        private bool CountRequest(string key, Reply reply)
        {
            KeyValuePair<DateTime, int> window;
            lock (rateWindows)
            {
                if (!rateWindows.TryGetValue(key, out window) || window.Key < DateTime.UtcNow)
                {
                    window = new KeyValuePair<DateTime, int>(DateTime.UtcNow.AddMinutes(15), TwitterRateLimit);
                }

                window = new KeyValuePair<DateTime, int>(window.Key, Math.Max(window.Value - 1, -1));
                rateWindows[key] = window;
            }

            reply.Headers["x-rate-limit-limit"] = TwitterRateLimit.ToString(CultureInfo.InvariantCulture);
            reply.Headers["x-rate-limit-remaining"] = Math.Max(window.Value, 0).ToString(CultureInfo.InvariantCulture);
            reply.Headers["x-rate-limit-reset"] = UnixTime(window.Key).ToString(CultureInfo.InvariantCulture);
            if (window.Value < 0)
            {
                TwitterError(reply, 429, 88, "Rate limit exceeded");
                return false;
            }

            return true;
        }

        /// <summary>A search word matches the text or a tag; from:name matches the writer.</summary>
        private static bool Matches(Post post, string word)
        {
            if (word.StartsWith("from:", StringComparison.OrdinalIgnoreCase))
            {
                return Same(post.By, word.Substring(5));
            }

            string bare = word.TrimStart('#', '@');
            return post.Text.IndexOf(bare, StringComparison.OrdinalIgnoreCase) >= 0 || post.Tags.Any(t => Same(t.TrimStart('#'), bare));
        }

        private static Dictionary<string, object> TwitterStatus(Post post)
        {
            var entities = JsonObject("hashtags", post.Tags.Select(t => JsonObject("text", t.TrimStart('#'))).ToList());
            if (!string.IsNullOrEmpty(post.ImageUrl))
            {
                entities["media"] = new[] { JsonObject("id_str", post.Id, "media_url", post.ImageUrl, "media_url_https", post.ImageUrl, "type", "photo") };
            }

            // HtmlEncode also turns quotes into entities, while Twitter's text escapes only &, <
            // and >.
            var status = JsonObject("created_at", post.Created.ToUniversalTime().ToString("ddd MMM dd HH:mm:ss +0000 yyyy", CultureInfo.InvariantCulture),
                           "id", IdValue(post.Id), "id_str", post.Id,
                           "text", HttpUtility.HtmlEncode(post.Text),
                           "user", JsonObject("id_str", UserId(post.By), "name", post.By, "screen_name", post.By,
                                     "profile_image_url", Image("pbs.twimg.com/profile_images/" + post.By + "_normal", 48, 48)),
                           "entities", entities,
                           "place", string.IsNullOrEmpty(post.Location) ? null : JsonObject("full_name", post.Location));
            if (!string.IsNullOrEmpty(post.VideoUrl))
            {
                status["extended_entities"] = JsonObject("media", new[] { JsonObject("type", "video", "video_info", JsonObject("variants", new[] { JsonObject("content_type", "video/mp4", "url", post.VideoUrl) })) });
            }

            return status;
        }

        /// <summary>Twitter's ids are numbers; others stay text.</summary>
        private static object IdValue(string id)
        {
            long number;
            return long.TryParse(id, NumberStyles.None, CultureInfo.InvariantCulture, out number) ? (object)number : id;
        }

        private static void TwitterError(Reply reply, int status, int code, string message)
        {
            reply.Json(JsonObject("errors", new[] { JsonObject("code", code, "message", message) }), status);
        }

        private static string Pin(string requestToken, string user)
        {
            return (Convert.ToUInt32(Sign(requestToken + "\n" + user).Substring(0, 7), 16) % 10000000).ToString("D7", CultureInfo.InvariantCulture);
        }

        private static string UserId(string user)
        {
            return (Convert.ToUInt32(Sign("user\n" + user.ToLowerInvariant()).Substring(0, 7), 16) + 1000000L).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The parameters of an "OAuth k="v", ..." header, decoded.</summary>
        private static Dictionary<string, string> ParseOAuth(string header)
        {
            return Regex.Matches(header, "([a-z_]+)=\"([^\"]*)\"").Cast<Match>()
                        .ToDictionary(m => m.Groups[1].Value, m => Uri.UnescapeDataString(m.Groups[2].Value));
        }

        // ---------------------------------------------------------------- Facebook Graph

        private void Facebook(Request request, string[] path, Reply reply)
        {
            // Versioned paths (v2.7/...) read like unversioned ones.
            if (path.Length > 0 && Regex.IsMatch(path[0], @"^v\d+\.\d+$"))
            {
                path = path.Skip(1).ToArray();
            }

            if (path.Length == 2 && path[1] == "picture")
            {
                Picture(path[0], Number(request.Query["width"], 50, 2000), Number(request.Query["height"], 50, 2000), reply);
                return;
            }

            string token = request.Query["access_token"];
            string user = AccountOf("facebook", token);
            // With no token at all, a single-part path (a photo's images) is still served here,
            // while Graph answers most object lookups that have no token with an access-token
            // error.
            if (user == null && !(path.Length == 1 && string.IsNullOrEmpty(token)))
            {
                FacebookError(reply, 190, string.IsNullOrEmpty(token) ? "An active access token must be used to query information about the current user." : "Invalid OAuth access token.");
                return;
            }

            if (path.Length == 1)
            {
                // An object: a photo post's images.
                var photo = Find("facebook", p => p.Id == path[0] && !string.IsNullOrEmpty(p.ImageUrl)).FirstOrDefault();
                if (photo == null)
                {
                    FacebookError(reply, 100, "Unsupported get request. Object with ID '" + path[0] + "' does not exist.");
                    return;
                }

                var size = Size(photo.ImageUrl);
                reply.Json(JsonObject("id", photo.Id, "images", new[]
                {
                    JsonObject("source", photo.ImageUrl, "width", size.Width, "height", size.Height),
                    JsonObject("source", Image("scontent.xx.fbcdn.net/" + photo.Id, size.Width / 2, size.Height / 2), "width", size.Width / 2, "height", size.Height / 2)
                }));
                return;
            }

            if (path.Length != 2)
            {
                FacebookError(reply, 2500, "Unknown path components: /" + string.Join("/", path));
                return;
            }

            string id = path[0] == "me" ? user : path[0];
            List<Post> found;
            switch (path[1])
            {
                case "feed":
                case "posts":
                    found = Find("facebook", p => Same(p.Account, id) && string.IsNullOrEmpty(p.Parent) && (path[1] == "feed" || Same(p.By, id)));
                    if (found.Count == 0 && path[0] != "me" && !Find("facebook", p => Same(p.Account, id)).Any())
                    {
                        FacebookError(reply, 803, "(#803) Some of the aliases you requested do not exist: " + id);
                        return;
                    }

                    break;
                case "comments":
                    found = Find("facebook", p => p.Parent == id);
                    break;
                default:
                    FacebookError(reply, 2500, "Unknown path components: /" + path[1]);
                    return;
            }

            int limit = Number(request.Query["limit"], 25, 100);
            var rest = After(found, request.Query["after"], false);
            var page = rest.Take(limit).ToList();
            var data = page.Select(p => FacebookStatus(p, path[1] == "comments")).ToList();
            // The cursors are plain post ids and no previous link is given, while Graph's cursors
            // are opaque encoded strings.
            var paging = page.Count == 0 ? null : JsonObject("cursors", JsonObject("before", page[0].Id, "after", page[page.Count - 1].Id));
            if (page.Count > 0 && rest.Count > page.Count)
            {
                paging["next"] = string.Format("https://graph.facebook.com/{0}/{1}?access_token={2}&limit={3}&after={4}", path[0], path[1],
                                               Uri.EscapeDataString(token), limit, Uri.EscapeDataString(page[page.Count - 1].Id));
            }

            reply.Json(paging == null ? (object)JsonObject("data", data) : JsonObject("data", data, "paging", paging));
        }

        private static Dictionary<string, object> FacebookStatus(Post post, bool comment)
        {
            string time = post.Created.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss+0000", CultureInfo.InvariantCulture);
            // The from id is the writer's name, where Graph gives a numeric id.
            var status = JsonObject("id", post.Id, "from", JsonObject("name", post.By, "id", post.By), "message", post.Text, "created_time", time);
            if (comment)
            {
                return status;
            }

            status["updated_time"] = time;
            status["type"] = !string.IsNullOrEmpty(post.VideoUrl) ? "video" : !string.IsNullOrEmpty(post.ImageUrl) ? "photo" : "status";
            if (!string.IsNullOrEmpty(post.ImageUrl))
            {
                status["object_id"] = post.Id;
                status["picture"] = post.ImageUrl;
            }

            if (!string.IsNullOrEmpty(post.VideoUrl))
            {
                status["source"] = post.VideoUrl;
            }

            if (!string.IsNullOrEmpty(post.Location))
            {
                status["place"] = JsonObject("name", post.Location, "location", JsonObject("city", string.Empty, "state", string.Empty, "country", string.Empty));
            }

            return status;
        }

        private static void FacebookError(Reply reply, int code, string message)
        {
            // fbtrace_id is the same fixed text on every error, where Graph gives each request its
            // own trace id.
            reply.Json(JsonObject("error", JsonObject("message", message, "type", code == 190 ? "OAuthException" : "GraphMethodException", "code", code, "fbtrace_id", "StandIn")), code == 803 ? 404 : 400);
        }

        // ---------------------------------------------------------------- Instagram

        private void Instagram(Request request, string[] path, Reply reply)
        {
            string route = string.Join("/", path);
            string token = request.Query["access_token"];
            string user = AccountOf("instagram", token);
            if (string.IsNullOrEmpty(token))
            {
                InstagramError(reply, "OAuthParameterException", "Missing client_id or access_token URL parameter.");
                return;
            }

            if (user == null)
            {
                InstagramError(reply, "OAuthAccessTokenException", "The access_token provided is invalid.");
                return;
            }

            Match match;
            List<Post> found;
            string cursor = null;
            bool tags = false;
            if (route == "v1/users/search")
            {
                string q = request.Query["q"] ?? string.Empty;
                var users = Find("instagram", p => p.By.IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0).Select(p => p.By)
                            .Distinct(StringComparer.OrdinalIgnoreCase).Take(Number(request.Query["count"], 50, 50));
                reply.Json(JsonObject("meta", JsonObject("code", 200), "data", users.Select(InstagramUser).ToList()));
                return;
            }
            else if ((match = Regex.Match(route, @"^v1/users/([^/]+)/media/recent$")).Success)
            {
                string id = match.Groups[1].Value;
                found = Find("instagram", p => string.IsNullOrEmpty(p.Parent) && (id == "self" ? Same(p.Account, user) : UserId(p.Account) == id));
                cursor = request.Query["max_id"];
            }
            else if ((match = Regex.Match(route, @"^v1/tags/([^/]+)/media/recent$")).Success)
            {
                string tag = match.Groups[1].Value;
                found = Find("instagram", p => string.IsNullOrEmpty(p.Parent) && Matches(p, "#" + tag));
                cursor = request.Query["max_tag_id"];
                tags = true;
            }
            else if ((match = Regex.Match(route, @"^v1/media/([^/]+)/comments$")).Success)
            {
                string id = match.Groups[1].Value;
                reply.Json(JsonObject("meta", JsonObject("code", 200), "data", Find("instagram", p => p.Parent == id).Select(InstagramComment).ToList()));
                return;
            }
            else
            {
                InstagramError(reply, "APINotFoundError", "this request does not exist", 404);
                return;
            }

            int count = Number(request.Query["count"], 20, 33);
            var rest = After(found, cursor, false);
            var page = rest.Take(count).ToList();
            var pagination = JsonObject();
            if (page.Count > 0 && rest.Count > page.Count)
            {
                string next = page[page.Count - 1].Id;
                string url = "https://api.instagram.com/" + route + "?access_token=" + Uri.EscapeDataString(token) + "&count=" + count;
                pagination[tags ? "next_max_tag_id" : "next_max_id"] = next;
                pagination["next_url"] = url + (tags ? "&max_tag_id=" : "&max_id=") + Uri.EscapeDataString(next);
            }

            reply.Json(JsonObject("pagination", pagination, "meta", JsonObject("code", 200), "data", page.Select(InstagramMedia).ToList()));
        }

        private Dictionary<string, object> InstagramMedia(Post post)
        {
            var size = Size(post.ImageUrl);
            // Only standard_resolution is given under images, where Instagram also sent thumbnail
            // and low_resolution versions.
            var media = JsonObject("id", post.Id, "type", string.IsNullOrEmpty(post.VideoUrl) ? "image" : "video",
                          "created_time", UnixTime(post.Created).ToString(CultureInfo.InvariantCulture),
                          "caption", string.IsNullOrEmpty(post.Text) ? null : JsonObject("text", post.Text, "id", post.Id),
                          "user", InstagramUser(post.By), "tags", post.Tags.Select(t => t.TrimStart('#')).ToList(),
                          "comments", JsonObject("count", Find("instagram", p => p.Parent == post.Id).Count),
                          "location", string.IsNullOrEmpty(post.Location) ? null : JsonObject("name", post.Location),
                          "images", JsonObject("standard_resolution", JsonObject("url", post.ImageUrl, "width", size.Width, "height", size.Height)));
            if (!string.IsNullOrEmpty(post.VideoUrl))
            {
                var videoSize = Size(post.VideoUrl);
                // low_resolution repeats the standard URL and size instead of pointing to a
                // smaller copy.
                media["videos"] = JsonObject("standard_resolution", JsonObject("url", post.VideoUrl, "width", videoSize.Width, "height", videoSize.Height),
                                    "low_resolution", JsonObject("url", post.VideoUrl, "width", videoSize.Width, "height", videoSize.Height));
            }

            return media;
        }

        private static Dictionary<string, object> InstagramComment(Post post)
        {
            return JsonObject("created_time", UnixTime(post.Created).ToString(CultureInfo.InvariantCulture), "text", post.Text,
                     "from", InstagramUser(post.By), "id", post.Id);
        }

        private static Dictionary<string, object> InstagramUser(string name)
        {
            return JsonObject("username", name, "full_name", name, "id", UserId(name),
                     "profile_picture", Image("scontent.cdninstagram.com/profile/" + name, 150, 150));
        }

        private static void InstagramError(Reply reply, string type, string message, int status = 400)
        {
            reply.Json(JsonObject("meta", JsonObject("error_type", type, "code", status, "error_message", message)), status);
        }

        // ---------------------------------------------------------------- MassRelevance and feeds

        /// <summary>http://tweetriver.com/owner/stream.json?limit=n: the stream's newest posts as a bare array.</summary>
        private void MassRelevance(Request request, string[] path, Reply reply)
        {
            string stream = path.Length == 2 && path[1].EndsWith(".json") ? path[0] + "/" + path[1].Substring(0, path[1].Length - 5) : null;
            var found = stream == null ? new List<Post>() : Find("massrelevance", p => Same(p.Account, stream));
            if (found.Count == 0)
            {
                reply.Json(JsonObject("error", "stream not found"), 404);
                return;
            }

            found = After(found, request.Query["start_id"], false);
            reply.Json(found.Take(Number(request.Query["limit"], 20, 200)).Select(p =>
            {
                var status = TwitterStatus(p);
                status["network"] = "twitter";
                return status;
            }).ToList());
        }

        /// <summary>
        /// An RSS 2.0 (name.rss, name.xml or no extension) or Atom (name.atom) feed of the posts
        /// whose account is the feed's name. Pictures and videos go in postimage and postvideo
        /// elements, the program's own extension.
        /// </summary>
        private void Feed(string name, string extension, Reply reply)
        {
            var found = Find("rss", p => Same(p.Account, name));
            if (found.Count == 0 || (extension != ".rss" && extension != ".xml" && extension != ".atom" && extension != string.Empty))
            {
                reply.Status = 404;
                reply.Html("<html><body>Not found</body></html>");
                return;
            }

            Func<Post, IEnumerable<XElement>> media = p =>
                (string.IsNullOrEmpty(p.ImageUrl) ? new XElement[0] : new[] { new XElement("postimage", new XAttribute("url", p.ImageUrl)) })
                .Concat(string.IsNullOrEmpty(p.VideoUrl) ? new XElement[0] : new[]
                {
                    new XElement("postvideo", new XAttribute("url", p.VideoUrl), new XAttribute("width", Size(p.VideoUrl).Width), new XAttribute("height", Size(p.VideoUrl).Height))
                });
            Func<Post, string> title = p => p.Text.Length > 60 ? p.Text.Substring(0, 60) : p.Text;

            XDocument document;
            if (extension == ".atom")
            {
                XNamespace atom = "http://www.w3.org/2005/Atom";
                document = new XDocument(new XElement(atom + "feed",
                    new XElement(atom + "title", name), new XElement(atom + "id", "urn:feed:" + name),
                    new XElement(atom + "updated", found[0].Created.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture)),
                    found.Select(p => new XElement(atom + "entry",
                        new XElement(atom + "id", p.Id), new XElement(atom + "title", title(p)),
                        new XElement(atom + "updated", p.Created.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture)),
                        new XElement(atom + "author", new XElement(atom + "name", p.By)),
                        p.Tags.Select(t => new XElement(atom + "category", new XAttribute("term", t))),
                        new XElement(atom + "content", new XAttribute("type", "text"), p.Text), media(p)))));
            }
            else
            {
                document = new XDocument(new XElement("rss", new XAttribute("version", "2.0"), new XElement("channel",
                    new XElement("title", name), new XElement("link", "http://feeds.example/" + name), new XElement("description", "Posts of " + name),
                    found.Select(p => new XElement("item",
                        new XElement("guid", new XAttribute("isPermaLink", "false"), p.Id), new XElement("title", title(p)),
                        new XElement("description", p.Text),
                        new XElement("pubDate", p.Created.ToUniversalTime().ToString("ddd, dd MMM yyyy HH:mm:ss 'GMT'", CultureInfo.InvariantCulture)),
                        p.Tags.Select(t => new XElement("category", t)), media(p))))));
            }

            reply.Text(document.Declaration + document.ToString(), extension == ".atom" ? "application/atom+xml; charset=utf-8" : "application/rss+xml; charset=utf-8");
        }
    }
}
