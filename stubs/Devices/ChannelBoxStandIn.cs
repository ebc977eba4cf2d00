// Stand-in for a ChannelBox playout device (hardware that can't be had here). It answers the
// commands of ChannelBoxDevice: "ListScenes" with its scene list file on one line, "Load{s}",
// "Play{s}", "Stop{s}" and "UpdateControls{s}{control}{value}..." with "*" ("NonExistent" for a
// scene it does not have), and "SceneState{s}" with Loaded, Loading, NonExistent, Playing or
// Stopping. A load takes LoadTime to finish, a stop StopTime.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace DeviceStandIns
{
    public class ChannelBoxStandIn : LineServer
    {
        private readonly string sceneList;
        private readonly List<string> sceneNames;
        private readonly Dictionary<string, Tuple<string, DateTime, string>> states = new Dictionary<string, Tuple<string, DateTime, string>>();

        /// <summary>
        /// sceneFile is the XML of the device's scene list (null for none); each item's Name or Id
        /// names a scene. Without a file every scene may be loaded.
        /// </summary>
        public ChannelBoxStandIn(int port, string sceneFile) : base(port)
        {
            Controls = new Dictionary<string, string>();
            LoadTime = TimeSpan.FromMilliseconds(500);
            StopTime = TimeSpan.FromMilliseconds(500);
            if (sceneFile == null) return;

            var xml = File.ReadAllText(sceneFile);
            sceneList = Regex.Replace(xml.Trim(), @">\s+<", "><").Replace("\r", "&#13;").Replace("\n", "&#10;");
            sceneNames = XDocument.Parse(xml).Root.Elements()
                .Select(item => (string)item.Attribute("Name") ?? (string)item.Element("Name") ?? (string)item.Element("Id"))
                .ToList();
        }

        /// <summary>Control values from UpdateControls, keyed "scene\control", braces and line breaks unescaped.</summary>
        public Dictionary<string, string> Controls { get; private set; }

        public TimeSpan LoadTime { get; set; }

        public TimeSpan StopTime { get; set; }

        public string GetState(string scene)
        {
            Tuple<string, DateTime, string> state;
            if (!states.TryGetValue(scene, out state)) return "NonExistent";
            return DateTime.Now < state.Item2 ? state.Item1 : state.Item3;
        }

        protected override IEnumerable<string> Answer(string command)
        {
            if (command == "ListScenes") return new[] { sceneList ?? string.Empty };

            var name = command.Split('{')[0];
            var fields = Regex.Matches(command, @"\{((?:\\\\[{}]|[^{}])*)\}").Cast<Match>()
                .Select(match => match.Groups[1].Value.Replace("\\\\{", "{").Replace("\\\\}", "}").Replace("\\\\n", "\n"))
                .ToList();
            if (fields.Count == 0) return new[] { "?" };

            var scene = fields[0];
            var now = DateTime.Now;
            switch (name)
            {
                case "SceneState":
                    return new[] { GetState(scene) };
                case "Load":
                    if (sceneNames != null && !sceneNames.Contains(scene)) return new[] { "NonExistent" };
                    if (GetState(scene) == "NonExistent") states[scene] = Tuple.Create("Loading", now + LoadTime, "Loaded");
                    break;
                case "Play":
                    if (GetState(scene) == "NonExistent") return new[] { "NonExistent" };
                    states[scene] = Tuple.Create("Playing", now, "Playing");
                    break;
                case "Stop":
                    if (GetState(scene) == "Playing") states[scene] = Tuple.Create("Stopping", now + StopTime, "Loaded");
                    break;
                case "UpdateControls":
                    for (var i = 1; i + 1 < fields.Count; i += 2) Controls[scene + "\\" + fields[i]] = fields[i + 1];
                    break;
                default:
                    return new[] { "?" };
            }
            return new[] { "*" };
        }
    }
}
