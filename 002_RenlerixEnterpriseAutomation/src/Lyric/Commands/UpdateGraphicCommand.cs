namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that updates the graphic for a node.
    /// </summary>
    public static class UpdateGraphicCommand
    {
        /// <summary>
        /// Sets the file name of element 0 under the named node in the first matching scene. If no
        /// scene matches, the script raises an error.
        /// </summary>
        private const string Command = "E\\" +
                                        @"'Update Graphic~" +
                                        "success = false~" +
                                        "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(0)~" +
                                        "if scene.Message = \"{0}\" or scene.Filename = \"{0}\" or scene.Name = \"{0}\" then~" +
                                        "set node = scene.Element(\"{1}\")~" +
                                        "set element = node.Element(0)~" +
                                        "element.FileName = \"{2}\"~" +
                                        "success = true~" +
                                        "exit for~" +
                                        "end if~" +
                                        "next~" + 
                                        "if not success then err.raise 1\\\\";

        /// <summary>
        /// Formats the specified value.
        /// </summary>
        public static string Format(string messageId, string updateName, string updateValue)
        {
            // All three values are escaped because each sits inside a quoted script literal.
            return string.Format(Command, ToScriptString(messageId), ToScriptString(updateName), ToScriptString(updateValue));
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
