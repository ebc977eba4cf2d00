namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that activates a transition of a node or playout message on the output.
    /// </summary>
    /// <example>
    /// CMD: "E\'Activate Transition~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~if scene.Message = \"messageId\" then~scene.Transition(\"transitionName\").Activate~exit for~end if~next\\"
    /// </example>
    public static class ActivateTransitionCommand
    {
        // "E\'Activate Transition~success = false~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~if scene.Message = \"{0}\" or scene.Filename = \"{0}\" or scene.Name = \"{0}\" then~scene.Transition(\"{1}\").Activate~success = true~exit for~end if~next~if not success then err.raise 1\\"
        private const string Command = "E\\" +
                                        @"'Activate Transition~" + 
                                        "success = false~" +
                                        "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~" +
                                        "if scene.Message = \"{0}\" or scene.Filename = \"{0}\" or scene.Name = \"{0}\" then~" +
                                        "scene.Transition(\"{1}\").Activate~" +
                                        "success = true~" +
                                        "exit for~" +
                                        "end if~" +
                                        "next~" +
                                        "if not success then err.raise 1\\\\";

        /// <summary>
        /// Formats the specified value.
        /// </summary>
        public static string Format(string messageId, string transitionName)
        {
            // The transition name is escaped like the id because it sits inside a quoted literal.
            return string.Format(Command, ToScriptString(messageId), ToScriptString(transitionName));
        }

        private static string ToScriptString(string value)
        {
            if (value == null) return null;

            // Quotes are doubled; backslashes and tildes are split out of the literal, as they delimit commands and script lines
            return value.Replace("\"", "\"\"")
                        .Replace("\\", "\\\" & \"")
                        .Replace("~", "\" & Chr(126) & \"");
        }

        public static int NumberOfResponses { get { return 1; } }
    }
}
