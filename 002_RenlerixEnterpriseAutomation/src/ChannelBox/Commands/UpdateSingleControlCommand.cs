namespace Renlerix.Enterprise.Automation.ChannelBox.Commands
{
    /// <summary>
    /// Sets one control-panel control of a scene, such as a button pressed with "1"; the device
    /// answers "*".
    /// </summary>
    public static class UpdateSingleControlCommand
    {
        // "UpdateControls{<scene>}{<control>}{<value>}"
        private const string Command = "UpdateControls{{{0}}}{{{1}}}{{{2}}}";

        /// <summary>
        /// Braces in a value must come escaped as "\\{" and "\\}"; line breaks are sent as "\\n" so
        /// that the command stays on one line.
        /// </summary>
        public static string Format(string sceneId, string controlName, string value)
        {
            return string.Format(Command, sceneId, controlName, value.Replace("\r\n", "\\\\n").Replace("\n", "\\\\n"));
        }
    }
}
