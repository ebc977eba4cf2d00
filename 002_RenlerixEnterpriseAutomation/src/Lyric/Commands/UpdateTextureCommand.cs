using System.Globalization;

namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that updates the texture for a surface. 
    /// </summary>
    public static class UpdateTextureCommand
    {
        /// <summary>
        /// Sets the index and path on the named surface element of the named node; fails unless a
        /// matching element is found.
        /// </summary>
        private const string Command =
            "E\\" +
            "'Update Texture~" +
            "success = false~" +
            "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(0)~" +
            "if scene.Message = \"{0}\" or scene.Filename = \"{0}\" or scene.Name = \"{0}\" then~" +
            "set node = scene.Element(\"{1}\")~" +
            "for index = 0 to node.ElementCount - 1~" +
            "set element = node.Element(index)~" +
            "if element.Name = \"{2}\" then~" +
            "element.TextureIndex = {3}~" +
            "element.TexturePath = \"{4}\"~" +
            "success = true~" +
            "exit for~" +
            "end if~" +
            "next~" +
            "exit for~" +
            "end if~" +
            "next~" +
            "if not success then err.raise 1\\\\";

        /// <summary>
        /// Formats the specified value.
        /// </summary>
        public static string Format(string messageId, string nodeName, string surfaceName, string textureIndex, string updateValue)
        {
            // A non-numeric index throws FormatException here, before any command is built.
            int index = int.Parse(textureIndex, CultureInfo.InvariantCulture);
            return string.Format(Command, ToScriptString(messageId), ToScriptString(nodeName), ToScriptString(surfaceName), index.ToString(CultureInfo.InvariantCulture), ToScriptString(updateValue));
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
