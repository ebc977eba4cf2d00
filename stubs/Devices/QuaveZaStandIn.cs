// Stand-in for a QuaveZa channel-branding device (hardware that can't be had here). It reads the
// command lines QuaveZaDevice sends and answers none, as that device awaits no reply: "\PH\1\\"
// pauses the playlist and "\PH\0\\" resumes it, "\AN\slot\text\\" writes a slot's text and
// "\AS\\" saves the slots to disk.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DeviceStandIns
{
    public class QuaveZaStandIn : LineServer
    {
        public QuaveZaStandIn(int port) : base(port)
        {
            Slots = new Dictionary<int, string>();
            SavedSlots = new Dictionary<int, string>();
        }

        /// <summary>The text written into each slot.</summary>
        public Dictionary<int, string> Slots { get; private set; }

        /// <summary>The slots as they were at the last save.</summary>
        public Dictionary<int, string> SavedSlots { get; private set; }

        public bool Paused { get; private set; }

        protected override IEnumerable<string> Answer(string command)
        {
            Match match;
            if (command == @"\PH\1\\") Paused = true;
            else if (command == @"\PH\0\\") Paused = false;
            else if (command == @"\AS\\") SavedSlots = new Dictionary<int, string>(Slots);
            else if ((match = Regex.Match(command, @"^\\AN\\(\d+)\\(.*)\\\\$")).Success)
                Slots[int.Parse(match.Groups[1].Value)] = match.Groups[2].Value;
            return new string[0];
        }
    }
}
