namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that plays a message by an identifier and then waits, for up to ten seconds,
    /// while the outgoing non-persistent scene with the same identifier is still animating.
    /// </summary>
    public static class PlaySpecificMessageCommand
    {
        /// <summary>
        /// Finds any matching outgoing scene in Scenes(2) before playing, then plays the first
        /// match in Scenes(1). If nothing is played, the script raises an error. It then waits up
        /// to 10 seconds while a non-persistent outgoing scene is still animating.
        /// </summary>
        private const string Command = "E\\" + @"'Play Specific Message {0}~" +
                                 "success = false~" +
                                 "Dim outgoingScene~" +
                                 "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~" +
                                 "if scene.Filename = \"{0}\" or scene.Message = \"{0}\" or scene.Name = \"{0}\" then~" +
                                 "set outgoingScene = scene~" +
                                 "exit for~" +
                                 "end if~" +
                                 "next~" +
                                 "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(1)~" +
                                 "if scene.Filename = \"{0}\" or scene.Message = \"{0}\" or scene.Name = \"{0}\" then~" +
                                 "call scene.Play(1, 0)~" +
                                 "success = true~" +
                                 "exit for~" +
                                 "end if~" +
                                 "next~" +
                                 "if not success then err.raise 1~" +
                                 "if not isempty(outgoingScene) and not outgoingScene.persistent then~" +
                                 "set objShell = CreateObject(\"wscript.Shell\")~" +
                                 "endTime = Timer + 10~" +
                                 "while Timer < endTime and outgoingScene.Animating~" +
                                 "objShell.Run \"%COMSPEC% /c ping -n .1 127.0.0.1>nul\",0,1~" +
                                 "Wend~" +
                                 "end if\\\\";

        /// <summary>
        /// Formats the specified message identifier.
        /// </summary>
        /// <param name="messageId">The message identifier.</param>
        public static string Format(string messageId)
        {
            // The same escaped id fills every {0} slot in the script.
            return string.Format(Command, ToScriptString(messageId));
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
