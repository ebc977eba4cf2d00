namespace Renlerix.Enterprise.SocialMedia.UserInterface.Helpers
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Text clean-up for post text read from the services.
    /// </summary>
    public static class StringHelper
    {
        private static readonly Regex LineBreaks = new Regex(@"\r\n|\r|\n", RegexOptions.Compiled);
        private static readonly Regex HtmlTags = new Regex(@"<[^>]*>", RegexOptions.Compiled);
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Each line break, whether "\r\n", "\r" or "\n", becomes one replacement. Null stays null.
        /// </summary>
        public static string RemoveLineBreaks(this string text, string replacement)
        {
            return text == null ? null : LineBreaks.Replace(text, replacement);
        }

        /// <summary>
        /// Drops every tag from "&lt;" to the next "&gt;" and keeps the text between tags.
        /// </summary>
        public static string RemoveHtmlTags(this string text)
        {
            return text == null ? null : HtmlTags.Replace(text, string.Empty);
        }

        /// <summary>
        /// Seconds since 1 January 1970 UTC, as local time.
        /// </summary>
        public static DateTime DateTimeFromUnixTimestamp(this string timestamp)
        {
            return UnixEpoch.AddSeconds(double.Parse(timestamp, CultureInfo.InvariantCulture)).ToLocalTime();
        }
    }
}
