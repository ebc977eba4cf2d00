namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides behavior that releases the pause of a paused scene on the output.
    /// </summary>
    public static class PauseReleaseForSceneCommand
    {
        /// <summary>
        /// Releases the pause only on matching scenes in Scenes(2) that are paused; no match is not
        /// an error.
        /// </summary>
        private static string Command =
            "E\\" +
            "'Pause Release for Scene {0}~" +
            "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~" +
            "if scene.Filename = \"{0}\" or scene.Message = \"{0}\" or scene.Name = \"{0}\" then~" +
            "if scene.IsPaused then~" +
            "call scene.ReleasePause~" +
            "end if~" +
            "end if~" +
            "next\\\\";

        public static string Format(string sceneId)
        {
            return string.Format(Command, ToScriptString(sceneId));
        }

        private static string ToScriptString(string value)
        {
            if (value == null) return null;

            // Quotes are doubled; backslashes and tildes are split out of the literal, as they delimit commands and script lines
            return value.Replace("\"", "\"\"")
                        .Replace("\\", "\\\" & \"")
                        .Replace("~", "\" & Chr(126) & \"");
        }
    }

}
