using System;
using System.Diagnostics.CodeAnalysis;

namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    public static class LoadMessageFromPathCommand
    {
        // "E\'Open Message From Path~Open \"{0}\", false\\"
        private const string Command = "E\\" + "'Open Message From Path~Open \"{0}\", false\\\\";

        /// <summary>
        /// Formats the specified message path.
        /// </summary>
        /// <param name="messagePath">The message path.</param>
        public static string Format(string messagePath)
        {
            return string.Format(Command, FormatPath(messagePath));
        }

        /// <summary>
        /// Uses the same escaping as the other commands, but null is not allowed here and throws.
        /// </summary>
        private static string FormatPath(string messageIdOrPath)
        {
            // Quotes are doubled; backslashes and tildes are split out of the literal, as they delimit commands and script lines
            return messageIdOrPath.Replace("\"", "\"\"")
                                  .Replace("\\", "\\\" & \"")
                                  .Replace("~", "\" & Chr(126) & \"");
        }

        public static int NumberOfResponses { get { return 1; } }
    }
}
