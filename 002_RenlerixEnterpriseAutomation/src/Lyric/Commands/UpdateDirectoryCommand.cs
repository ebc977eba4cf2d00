namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that updates the directory.
    /// </summary>
    public static class UpdateDirectoryCommand
    {
        // "M\\{0}\\\\"
        private const string Command = "M\\{0}\\\\";

        /// <summary>
        /// Formats the specified location.
        /// </summary>
        public static string Format(string location)
        {
            return string.Format(Command, FormatDirectory(location));
        }

        /// <summary>
        /// "C:\a\b\" becomes "C/a/b": the drive colon and backslash turn into one slash, and any
        /// trailing slash is trimmed. A null location throws.
        /// </summary>
        private static string FormatDirectory(string location)
        {
            // Reformat to backslash to forward slash
            return location.Replace(":\\","/")
                           .Replace("\\", "/")
                           .Replace("\\\\", "//")
                           .TrimEnd('/');
        }

        public static int NumberOfResponses { get { return 1; } }
    }
}
