// Stand-in for the social services that Shout reads (Twitter, Facebook Graph, Instagram,
// MassRelevance, RSS and Atom feeds, and the images and videos that posts name); the real servers
// can't be had here. It is an HTTP server on 127.0.0.1. The program reaches it through the setting
// SHOUT_SERVICE_BASE_URL=http://127.0.0.1:<port> (WebRequestFactory), which sends
// https://api.twitter.com/1.1/x?q to http://127.0.0.1:<port>/api.twitter.com/1.1/x?q, so the first
// path segment names the service's host. Every answer is computed from the request over the posts
// that the stand-in keeps: the words of a search, count/limit, paging cursors, and the account that
// the access token belongs to. Tokens are issued by the stand-in's own sign-in pages and are
// checked on every call; an unknown token gets the service's error reply.
//
// Posts come from a data file named on the command line, or are posted to /posts, in this form:
//   <posts>
//     <post service="twitter" account="shoutdemo" id="101" created="2026-12-01T10:00:00Z"
//           author="" image="https://pbs.twimg.com/media/goal_640x360.png" video=""
//           tags="football goal" parent="" location="">The text of the post</post>
//   </posts>
// service: twitter, facebook, instagram, massrelevance or rss. account: the timeline, Twitter list
// (owner/slug), Facebook user or page, Instagram user, MassRelevance stream (owner/stream) or feed
// (the feed file's name, e.g. news for http://feeds.example.com/news.rss) the post belongs to.
// author: who wrote it (defaults to account). parent: the post that a comment answers. id: given,
// or the next number. Images and videos are served for any address ending in .png, .jpg, .gif,
// .avi, .mp4 or .mov on a host that is not a service's; a size in the name (goal_640x360.png) sets
// the picture's size.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace SocialServices
{
    public class Post
    {
        public Post()
        {
            Id = Account = Author = Text = ImageUrl = VideoUrl = Parent = Location = string.Empty;
            Service = "twitter";
            Created = DateTime.UtcNow;
            Tags = new List<string>();
        }

        public string Service { get; set; }
        public string Id { get; set; }
        public string Account { get; set; }
        public string Author { get; set; }
        public string Text { get; set; }
        public DateTime Created { get; set; }
        public string ImageUrl { get; set; }
        public string VideoUrl { get; set; }
        public IList<string> Tags { get; set; }
        public string Parent { get; set; }
        public string Location { get; set; }

        /// <summary>The writer, or the account when none is given.</summary>
        public string By
        {
            get { return string.IsNullOrEmpty(Author) ? Account : Author; }
        }

        public static List<Post> ReadAll(XDocument document)
        {
            return document.Root.Elements("post").Select(e => new Post
            {
                Service = ((string)e.Attribute("service") ?? "twitter").ToLowerInvariant(),
                Id = (string)e.Attribute("id") ?? string.Empty,
                Account = (string)e.Attribute("account") ?? string.Empty,
                Author = (string)e.Attribute("author") ?? string.Empty,
                Text = e.Value.Trim(),
                Created = e.Attribute("created") == null ? DateTime.UtcNow
                          : DateTime.Parse((string)e.Attribute("created"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal),
                ImageUrl = (string)e.Attribute("image") ?? string.Empty,
                VideoUrl = (string)e.Attribute("video") ?? string.Empty,
                Tags = ((string)e.Attribute("tags") ?? string.Empty).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                Parent = (string)e.Attribute("parent") ?? string.Empty,
                Location = (string)e.Attribute("location") ?? string.Empty
            }).ToList();
        }
    }

    /// <summary>
    /// The server. Port 0 takes a free port; Port and BaseUrl then tell which.
    /// </summary>
    public partial class ServiceStandIn : IDisposable
    {
        private static readonly byte[] TokenKey = Encoding.ASCII.GetBytes("shout social services stand-in");
        private readonly HttpListener listener = new HttpListener();
        private readonly List<Post> posts = new List<Post>();
        private readonly List<string> requests = new List<string>();
        private long nextId = 1000;

        public ServiceStandIn(int port, string dataFile = null)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            Port = port;
            if (dataFile != null)
            {
                foreach (var post in Post.ReadAll(XDocument.Load(dataFile)))
                {
                    Add(post);
                }
            }

            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        /// <summary>Each request line received ("GET /api.twitter.com/1.1/..."), oldest first.</summary>
        public IList<string> Requests
        {
            get { lock (requests) return requests.ToList(); }
        }

        public TextWriter Log { get; set; }

        /// <summary>The posts kept, in the order they were given.</summary>
        public IList<Post> Posts
        {
            get { lock (posts) return posts.ToList(); }
        }

        public void Add(Post post)
        {
            lock (posts)
            {
                long number;
                if (string.IsNullOrEmpty(post.Id))
                {
                    post.Id = (++nextId).ToString(CultureInfo.InvariantCulture);
                }
                else if (long.TryParse(post.Id, out number) && number > nextId)
                {
                    nextId = number;
                }

                posts.Add(post);
            }
        }

        /// <summary>
        /// The access token that the sign-in pages give for an account of a service ("twitter",
        /// "facebook", "instagram"); the token itself names the account and carries a check.
        /// </summary>
        public static string Token(string service, string account)
        {
            return service.Substring(0, 2) + "-" + account + "-" + Sign(service + "\n" + account).Substring(0, 10);
        }

        public void Dispose()
        {
            try
            {
                listener.Stop();
                listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>The account that a token of the service was issued to, or null.</summary>
        private static string AccountOf(string service, string token)
        {
            int last = token == null ? -1 : token.LastIndexOf('-');
            if (last < 3 || !token.StartsWith(service.Substring(0, 2) + "-"))
            {
                return null;
            }

            string account = token.Substring(3, last - 3);
            return Token(service, account) == token ? account : null;
        }

        private static string Sign(string text)
        {
            using (var hmac = new HMACSHA1(TokenKey))
            {
                return string.Concat(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>The service's posts that match, newest first.</summary>
        private List<Post> Find(string service, Func<Post, bool> match)
        {
            lock (posts)
            {
                return posts.Where(p => p.Service == service && match(p))
                            .OrderByDescending(p => p.Created).ThenByDescending(p => p.Id.Length).ThenByDescending(p => p.Id, StringComparer.Ordinal)
                            .ToList();
            }
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The posts after the one with the cursor's id (all when there is no cursor).</summary>
        private static List<Post> After(List<Post> list, string cursor, bool inclusive)
        {
            if (string.IsNullOrEmpty(cursor))
            {
                return list;
            }

            int index = list.FindIndex(p => p.Id == cursor);
            return index < 0 ? new List<Post>() : list.Skip(inclusive ? index : index + 1).ToList();
        }

        private static int Number(string value, int fallback, int most)
        {
            int number;
            return int.TryParse(value, out number) && number > 0 ? Math.Min(number, most) : fallback;
        }

        private static long UnixTime(DateTime time)
        {
            return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = new Request(context.Request);
            string line = request.Method + " " + context.Request.RawUrl;
            lock (requests)
            {
                requests.Add(line);
            }

            var reply = new Reply();
            try
            {
                Route(request, reply);
            }
            catch (Exception e)
            {
                reply.Status = 500;
                reply.Text(e.ToString());
            }

            var log = Log;
            if (log != null)
            {
                lock (log)
                {
                    log.WriteLine("{0} -> {1}", line, reply.Status);
                    log.Flush();
                }
            }

            try
            {
                var response = context.Response;
                response.StatusCode = reply.Status;
                response.ContentType = reply.ContentType;
                foreach (var header in reply.Headers)
                {
                    response.Headers[header.Key] = header.Value;
                }

                response.ContentLength64 = reply.Body.Length;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                response.Close();
            }
            catch (Exception)
            {
                // The client went away.
            }
        }

        /// <summary>
        /// The first path segment is the host that the program asked for.
        /// </summary>
        private void Route(Request request, Reply reply)
        {
            string host = request.Segments.Length > 0 ? request.Segments[0].ToLowerInvariant() : string.Empty;
            var path = request.Segments.Skip(1).ToArray();

            if (host == "posts" && request.Method == "POST")
            {
                var added = Post.ReadAll(XDocument.Parse(request.Body));
                added.ForEach(Add);
                reply.Status = 201;
                reply.Text("added " + added.Count);
                return;
            }

            switch (host)
            {
                case "api.twitter.com":
                    Twitter(request, path, reply);
                    return;
                case "graph.facebook.com":
                    Facebook(request, path, reply);
                    return;
                case "www.facebook.com":
                    SignInPage(request, "facebook", reply);
                    return;
                case "api.instagram.com":
                    Instagram(request, path, reply);
                    return;
                case "instagram.com":
                case "www.instagram.com":
                    SignInPage(request, "instagram", reply);
                    return;
                case "tweetriver.com":
                    MassRelevance(request, path, reply);
                    return;
            }

            string name = path.Length > 0 ? path[path.Length - 1] : string.Empty;
            int colon = name.IndexOf(':');
            string file = colon < 0 ? name : name.Substring(0, colon);
            string extension = Path.GetExtension(file).ToLowerInvariant();
            if (Media(file, extension, reply))
            {
                return;
            }

            Feed(Path.GetFileNameWithoutExtension(file), extension, reply);
        }

        /// <summary>
        /// The facebook and instagram sign-in dialogs: a page that lists the accounts the
        /// stand-in knows, each a link to the redirect address with the account's token.
        /// </summary>
        private void SignInPage(Request request, string service, Reply reply)
        {
            string redirect = request.Query["redirect_uri"] ?? string.Empty;
            var accounts = Find(service, p => true).Select(p => p.Account).Distinct(StringComparer.OrdinalIgnoreCase);
            var page = new StringBuilder("<html><body><h1>Sign in to " + service + "</h1>");
            foreach (var account in accounts)
            {
                page.AppendFormat("<p><a href=\"{0}#access_token={1}\">{2}</a></p>", HttpUtility.HtmlAttributeEncode(redirect),
                                  Uri.EscapeDataString(Token(service, account)), HttpUtility.HtmlEncode(account));
            }

            reply.Html(page.Append("</body></html>").ToString());
        }

        /// <summary>One request: method, path segments (decoded), query and body.</summary>
        private class Request
        {
            public Request(HttpListenerRequest request)
            {
                Method = request.HttpMethod;
                string raw = request.RawUrl;
                int question = raw.IndexOf('?');
                string path = question < 0 ? raw : raw.Substring(0, question);
                Segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
                Query = HttpUtility.ParseQueryString(question < 0 ? string.Empty : raw.Substring(question + 1));
                Authorization = request.Headers["Authorization"] ?? string.Empty;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    Body = reader.ReadToEnd();
                }
            }

            public string Method { get; private set; }
            public string[] Segments { get; private set; }
            public System.Collections.Specialized.NameValueCollection Query { get; private set; }
            public string Authorization { get; private set; }
            public string Body { get; private set; }
        }

        private class Reply
        {
            public Reply()
            {
                Status = 200;
                ContentType = "text/plain; charset=utf-8";
                Headers = new Dictionary<string, string>();
                Body = new byte[0];
            }

            public int Status { get; set; }
            public string ContentType { get; set; }
            public Dictionary<string, string> Headers { get; private set; }
            public byte[] Body { get; set; }

            public void Text(string text, string contentType = "text/plain; charset=utf-8")
            {
                ContentType = contentType;
                Body = Encoding.UTF8.GetBytes(text);
            }

            public void Html(string html)
            {
                Text(html, "text/html; charset=utf-8");
            }

            public void Json(object value, int status = 200)
            {
                Status = status;
                Text(new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Serialize(value), "application/json; charset=utf-8");
            }
        }
    }
}
