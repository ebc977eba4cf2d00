// Stand-in for a Lyric playout device (hardware that can't be had here). It answers "*" to every
// command line LyricDevice sends, twice for the load and play commands ("V\5" and "V\6"), and keeps
// the loaded and played messages, the updated fields, the selected frame buffer and the macros.
// A field text that carries a crawl event marker ("\eventN ") is reported at once with "EN", as if
// the text had crawled through to it.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DeviceStandIns
{
    public class LyricStandIn : LineServer
    {
        public LyricStandIn(int port) : base(port)
        {
            LoadedMessages = new Dictionary<int, string>();
            PlayedMessages = new List<string>();
            Fields = new Dictionary<string, string>();
            Macros = new List<string>();
        }

        /// <summary>The message id loaded into each frame buffer with "V\5\3\1\fb\id\0\\".</summary>
        public Dictionary<int, string> LoadedMessages { get; private set; }

        /// <summary>Ids of the messages played with "V\6\fb\1\\" (the one loaded in that buffer).</summary>
        public List<string> PlayedMessages { get; private set; }

        /// <summary>Field values from "U\@id\N\field\0\A\D\value\\", keyed "id\field".</summary>
        public Dictionary<string, string> Fields { get; private set; }

        /// <summary>The buffer selected with "Y\Õ÷n\\".</summary>
        public int FrameBuffer { get; private set; }

        /// <summary>Script commands ("E\...\\") as sent.</summary>
        public List<string> Macros { get; private set; }

        protected override IEnumerable<string> Answer(string command)
        {
            Match match;
            if ((match = Regex.Match(command, @"^V\\5\\3\\1\\(\d+)\\(.*)\\0\\\\$")).Success)
            {
                LoadedMessages[int.Parse(match.Groups[1].Value)] = match.Groups[2].Value;
                return new[] { "*", "*" };
            }
            if ((match = Regex.Match(command, @"^V\\6\\(\d+)\\1\\\\$")).Success)
            {
                string id;
                LoadedMessages.TryGetValue(int.Parse(match.Groups[1].Value), out id);
                PlayedMessages.Add(id);
                return new[] { "*", "*" };
            }
            if ((match = Regex.Match(command, @"^U\\@(.*?)\\N\\(.*?)\\0\\A\\D\\(.*)\\\\$")).Success)
            {
                Fields[match.Groups[1].Value + "\\" + match.Groups[2].Value] = match.Groups[3].Value;
                var crawlEvent = Regex.Match(match.Groups[3].Value, @"\\event(\d+) ");
                if (crawlEvent.Success)
                {
                    return new[] { "*", "E" + crawlEvent.Groups[1].Value };
                }
            }
            else if ((match = Regex.Match(command, @"^Y\\Õ÷(\d+)\\\\$")).Success)
            {
                FrameBuffer = int.Parse(match.Groups[1].Value);
            }
            else if (command.StartsWith("E\\"))
            {
                Macros.Add(command);
            }
            return new[] { "*" };
        }
    }
}
