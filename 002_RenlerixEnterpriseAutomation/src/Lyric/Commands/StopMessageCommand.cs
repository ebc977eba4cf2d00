namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Matches on message or file name only, not scene name. The script plays "Effect Out" when the
    /// scene has it and otherwise sends the scene straight to the canvas.
    /// </summary>
    public static class StopMessageCommand
    {
        // "E\'Stop Message {0}~for each sc in FrameBuffer(ActiveFrameBuffer).Scenes(2)~if (sc.Message = \"{0}\" or sc.Filename = \"{0}\") then~if (sc.TransitionByName(\"Effect Out\") Is Nothing) then~sc.ToCanvas~else~sc.Transition(\"Effect Out\").Activate~end if~end if~next\\"
        private const string Command = "E\\" + @"'Stop Message {0}~" +
                                       "for each sc in FrameBuffer(ActiveFrameBuffer).Scenes(2)~" +
                                       "if (sc.Message = \"{0}\" or sc.Filename = \"{0}\") then~" +
                                       "if (sc.TransitionByName(\"Effect Out\") Is Nothing) then~" +
                                       "sc.ToCanvas~" +
                                       "else~" +
                                       "sc.Transition(\"Effect Out\").Activate~" +
                                       "end if~" +
                                       "end if~" +
                                       "next\\\\";

        public static string Format(string messageId)
        {
            // An id with no match leaves the output unchanged without an error.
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
