namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that executes the embedded macro.
    /// </summary>
    /// <example>
    /// CMD: "E\'Execute Embedded Macro~Lyric.ExecuteEmbeddedMacro\\"
    /// </example>
    public static class ExecuteEmbeddedMacroCommand
    {
        // "E\'Execute Embedded Macro~Lyric.ExecuteEmbeddedMacro\\"
        private static readonly string Command = "E\\" + @"'Execute Embedded Macro~Lyric.ExecuteEmbeddedMacro\\";

        /// <summary>
        /// Formats the specified value.
        /// </summary>
        public static string Format()
        {
            return Command;
        }

        public static int NumberOfResponses { get { return 1; } }
    }
}
