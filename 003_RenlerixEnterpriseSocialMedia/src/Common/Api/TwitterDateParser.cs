using System;
using System.Globalization;

namespace Renlerix.Enterprise.SocialMedia.Common.Api
{
    /// <summary>
    /// Reads Twitter's created_at form, "Wed Aug 27 13:08:45 +0000 2008", into local time.
    /// </summary>
    public static class TwitterDateParser
    {
        private const string TwitterDateFormat = "ddd MMM dd HH:mm:ss zzz yyyy";

        public static DateTime Parse(string date)
        {
            return DateTime.ParseExact(date, TwitterDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
        }
    }
}
