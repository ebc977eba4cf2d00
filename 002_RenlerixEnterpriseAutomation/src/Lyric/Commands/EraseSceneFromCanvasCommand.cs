namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that erases a scene from the canvas.
    /// </summary>
    public class EraseSceneFromCanvasCommand
    {
        // "E\'Erase {0} from Canvas~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(1)~if scene.Filename = \"{0}\" or scene.Message = \"{0}\" or scene.Name = \"{0}\" then~call FrameBuffer(ActiveFrameBuffer).DeleteScene(scene)~end if~next~\\"
        private const string Command = "E\\" + @"'Erase {0} from Canvas~" +
                                  "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(1)~" +
                                  "if scene.Filename = \"{0}\" or scene.Message = \"{0}\" or scene.Name = \"{0}\" then~" +
                                  "call FrameBuffer(ActiveFrameBuffer).DeleteScene(scene)~" +
                                  "end if~" +
                                  "next~\\\\";
        /// <summary>
        /// Formats the specified value.
        /// </summary>
        public static string Format(string sceneId)
        {
            // A scene matches when the id equals its file name, message or name, so every matching
            // scene is deleted.
            return string.Format(Command, ToScriptString(sceneId));
        }

        /// <summary>
        /// Shared escaping for values placed inside a quoted script string. Null passes through,
        /// and string.Format then leaves the placeholder empty.
        /// </summary>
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
