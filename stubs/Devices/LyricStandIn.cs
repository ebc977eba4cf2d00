// Stand-in for a Lyric playout device (hardware that can't be had here). It answers "*" to each
// command line in a form that LyricDevice sends, twice for the load and play commands ("V\5" and
// "V\6"), and "?", which LyricDevice counts as an invalid response, to any other line. It keeps
// the loaded and played messages, the updated fields, the selected frame buffer and the macros.
// A field text that carries a crawl event marker ("\eventN ") is reported at once with "EN", as if
// the text had crawled through to it.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace DeviceStandIns
{
    public class LyricStandIn : LineServer
    {
        /// <summary>
        /// The scripts ("E\...\\") that LyricDevice sends: {n} is the text of a quoted script
        /// string (the same text wherever the same n recurs), {#} a number.
        /// </summary>
        private static readonly Regex[] Scripts = new[]
        {
            "'Activate Transition~success = false~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~if scene.Message = \"{0}\" or scene.Filename = \"{0}\" or scene.Name = \"{0}\" then~scene.Transition(\"{1}\").Activate~success = true~exit for~end if~next~if not success then err.raise 1",
            "'Clear Canvas~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(1)~call FrameBuffer(ActiveFrameBuffer).DeleteScene(scene)~next~",
            "'Clear Output~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~scene.tocanvas~next",
            "'Erase {0} from Canvas~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(1)~if scene.Filename = \"{0}\" or scene.Message = \"{0}\" or scene.Name = \"{0}\" then~call FrameBuffer(ActiveFrameBuffer).DeleteScene(scene)~end if~next~",
            "'Execute Embedded Macro~Lyric.ExecuteEmbeddedMacro",
            "'Open Message From Path~Open \"{0}\", false",
            "'Pause Release for Scene {0}~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~if scene.Filename = \"{0}\" or scene.Message = \"{0}\" or scene.Name = \"{0}\" then~if scene.IsPaused then~call scene.ReleasePause~end if~end if~next",
            "'Play Specific Message {0}~success = false~Dim outgoingScene~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~if scene.Filename = \"{0}\" or scene.Message = \"{0}\" or scene.Name = \"{0}\" then~set outgoingScene = scene~exit for~end if~next~" +
            "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(1)~if scene.Filename = \"{0}\" or scene.Message = \"{0}\" or scene.Name = \"{0}\" then~call scene.Play(1, 0)~success = true~exit for~end if~next~if not success then err.raise 1~" +
            "if not isempty(outgoingScene) and not outgoingScene.persistent then~set objShell = CreateObject(\"wscript.Shell\")~endTime = Timer + 10~while Timer < endTime and outgoingScene.Animating~objShell.Run \"%COMSPEC% /c ping -n .1 127.0.0.1>nul\",0,1~Wend~end if",
            "'Stop Message {0}~for each sc in FrameBuffer(ActiveFrameBuffer).Scenes(2)~if (sc.Message = \"{0}\" or sc.Filename = \"{0}\") then~if (sc.TransitionByName(\"Effect Out\") Is Nothing) then~sc.ToCanvas~else~sc.Transition(\"Effect Out\").Activate~end if~end if~next",
            "'Update Graphic~success = false~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(0)~if scene.Message = \"{0}\" or scene.Filename = \"{0}\" or scene.Name = \"{0}\" then~set node = scene.Element(\"{1}\")~set element = node.Element(0)~element.FileName = \"{2}\"~success = true~exit for~end if~next~if not success then err.raise 1",
            "'Update Template or Node~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(1)~if scene.Message = \"{0}\" or scene.Filename = \"{0}\" or scene.Name = \"{0}\" then~set template = scene.Template(\"{1}\")~if not template is nothing then~template.Text.UnicodeText = \"{3}\"~elseif scene.Exists(\"{1}\") then~call scene.Element(\"{1}\").Update(1, 1, 1, \"{2}\")~end if~exit for~end if~next",
            "'Update Texture~success = false~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(0)~if scene.Message = \"{0}\" or scene.Filename = \"{0}\" or scene.Name = \"{0}\" then~set node = scene.Element(\"{1}\")~for index = 0 to node.ElementCount - 1~set element = node.Element(index)~" +
            "if element.Name = \"{2}\" then~element.TextureIndex = {#}~element.TexturePath = \"{4}\"~success = true~exit for~end if~next~exit for~end if~next~if not success then err.raise 1",
            "Save XML Macro...~{0}~{1}~{2}",
        }.Select(Script).ToArray();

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
                return new[] { "*" };
            }
            if ((match = Regex.Match(command, @"^Y\\Õ÷(\d+)\\\\$")).Success)
            {
                FrameBuffer = int.Parse(match.Groups[1].Value);
                return new[] { "*" };
            }
            if (Regex.IsMatch(command, @"^M\\[^\\]*\\\\$"))
            {
                return new[] { "*" };
            }
            if (Scripts.Any(script => script.IsMatch(command)))
            {
                Macros.Add(command);
                return new[] { "*" };
            }
            return new[] { "?" };
        }

        /// <summary>
        /// A script's form as a pattern of the whole line. A quoted string's text has its quotes
        /// doubled and its backslashes, tildes and wide characters split out with "&amp;".
        /// </summary>
        private static Regex Script(string form)
        {
            var seen = new HashSet<string>();
            var parts = Regex.Split(form, @"\{(\d|#)\}").Select((part, i) =>
                i % 2 == 0 ? Regex.Escape(part)
                : part == "#" ? @"\d+"
                : seen.Add(part) ? "(?<v" + part + @">(?:[^""~]|""""|"" & (?:ChrW?\(\d+\) & )?"")*)"
                : @"\k<v" + part + ">");
            return new Regex(@"^E\\" + string.Concat(parts) + @"\\\\$");
        }
    }
}
