using System.Diagnostics.CodeAnalysis;

namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that updates a template or node.
    /// </summary>
    public static class UpdateTemplateOrNodeCommand
    {
        /// <summary>
        /// Templates take the template-encoded value ({3}); other named elements take the
        /// node-encoded value ({2}). Finding no match is not an error.
        /// </summary>
        private const string Command = "E\\" +
                                        @"'Update Template or Node~" +
                                        "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(1)~" +
                                        "if scene.Message = \"{0}\" or scene.Filename = \"{0}\" or scene.Name = \"{0}\" then~" +
                                        "set template = scene.Template(\"{1}\")~" +
                                        "if not template is nothing then~" +
                                        "template.Text.UnicodeText = \"{3}\"~" +
                                        "elseif scene.Exists(\"{1}\") then~" +
                                        "call scene.Element(\"{1}\").Update(1, 1, 1, \"{2}\")~" +
                                        "end if~" +
                                        "exit for~" +
                                        "end if~" +
                                        "next\\\\";

        /// <summary>
        /// Formats the specified value.
        /// </summary>
        /// <remarks>newValue has to be escaped differently twice for template and node</remarks>
        public static string Format(string messageId, string templateOrNodeName, string newValue)
        {
            // The same newValue is encoded twice, because the two targets need different escaping.
            return string.Format(Command, ToScriptString(messageId), ToScriptString(templateOrNodeName), EscapedUnicodeEncoder.EncodeForNode(newValue), EscapedUnicodeEncoder.EncodeForTemplate(newValue));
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
