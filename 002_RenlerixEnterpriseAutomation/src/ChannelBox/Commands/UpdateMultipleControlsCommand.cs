using System.Collections.Generic;
using System.Text;

namespace Renlerix.Enterprise.Automation.ChannelBox.Commands
{
    /// <summary>
    /// Sets several control-panel controls of a scene in one command; the device answers "*".
    /// </summary>
    public static class UpdateMultipleControlsCommand
    {
        // "UpdateControls{<scene>}{<control>}{<value>}{<control>}{<value>}..."
        private const string Command = "UpdateControls{{{0}}}";

        /// <summary>
        /// Pairs follow in the dictionary's order. Braces in a value must come escaped as "\\{"
        /// and "\\}"; line breaks are sent as "\\n" so that the command stays on one line.
        /// </summary>
        public static string Format(string sceneId, Dictionary<string, string> values)
        {
            var command = new StringBuilder(string.Format(Command, sceneId));
            foreach (var pair in values)
            {
                command.AppendFormat("{{{0}}}{{{1}}}", pair.Key, pair.Value.Replace("\r\n", "\\\\n").Replace("\n", "\\\\n"));
            }

            return command.ToString();
        }
    }
}
