/*
 * Turns a post into display text by substituting tokens such as <username>, <message>, <date> and
 * <elapsed> in a supplied format. Page and crawl text escape fields differently: page fields
 * double backslashes, while crawl fields also escape braces. Crawl output additionally turns media
 * tokens into \img and \mov commands with a vertical offset and then strips RTF font markers.
 * Moderator posts take a separate path in both public entry points.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers
{
    using System;
    using System.Text.RegularExpressions;
    using MivaTro.Enterprise.Infrastructure.Extensions;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Properties;
    using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;

    public static class PostFormatter
    {
        private static string FormatPostPage(string format, UserPost post, bool playback)
        {
            var messageFormat = format
                .ReplaceAllIgnoreCase("<username>", FormatForPagePlayback(post.User, playback))
                .ReplaceAllIgnoreCase("<realname>", FormatForPagePlayback(post.RealName, playback))
                .ReplaceAllIgnoreCase("<message>", FormatForPagePlayback(post.Text, playback))
                .ReplaceAllIgnoreCase("<source>", FormatForPagePlayback(post.GetSourceName(), playback))
                .ReplaceAllIgnoreCase("<location>", FormatForPagePlayback(post.Location ?? string.Empty, playback))
                .ReplaceAllIgnoreCase("<date>", post.CreatedAt.ToShortDateString())
                .ReplaceAllIgnoreCase("<time>", post.CreatedAt.ToShortTimeString())
                .ReplaceAllIgnoreCase("<elapsed>", FormatElapsedTime(post));

            return messageFormat;
        }

        /// <summary>
        /// Without playback each backslash becomes two, so a\b gives a\\b. With playback each
        /// becomes four, and a space is appended when the text ends in such a run. With no
        /// backslash at all, LastIndexOf returns -1, so lp is 3 and the check fails.
        /// </summary>
        private static string FormatForPagePlayback(string text, bool playback)
        {
            if (!playback)
            {
                return text.Replace("\\", "\\\\");
            }

            var result = text.Replace("\\", "\\\\\\\\");
            var lp = result.LastIndexOf("\\\\\\\\") + 4;
            if (lp > 3 && result.Length == lp)
            {
                result += " ";
            }

            return result;
        }

        /// <summary>
        /// Backslashes are doubled before braces gain their escaping backslash, so those inserted
        /// backslashes are not doubled again; {a}\ gives \{a\}\\. In playback a text ending in a
        /// doubled backslash also gets a trailing space; when there is none, lp is 1.
        /// </summary>
        private static string FormatForCrawlPlayback(string text, bool playback)
        {
            if (!playback)
            {
                return text.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}");
            }

            var result = text.Replace("\\", "\\\\");
            var lp = result.LastIndexOf("\\\\") + 2;
            if (lp > 1 && result.Length == lp)
            {
                result += " ";
            }

            return result.Replace("{", "\\{").Replace("}", "\\}");
        }

        /// <summary>
        /// Text tokens use crawl escaping and media tokens use FormatDirectory paths. For example,
        /// imgLocation C:\a\b.png with offsetY 10 turns &lt;image&gt; into \img C/a/b.png;\y10.
        /// </summary>
        private static string FormatPostCrawl(string format, string imgLocation, string logoLocation, string postImageLocation, string postVideoLocation, int offsetY, UserPost post, bool playback)
        {
            var messageFormat = format
                .ReplaceAllIgnoreCase("<username>", FormatForCrawlPlayback(post.User, playback))
                .ReplaceAllIgnoreCase("<realname>", FormatForCrawlPlayback(post.RealName, playback))
                .ReplaceAllIgnoreCase("<message>", FormatForCrawlPlayback(post.Text, playback))
                .ReplaceAllIgnoreCase("<source>", FormatForCrawlPlayback(post.GetSourceName(), playback))
                .ReplaceAllIgnoreCase("<location>", FormatForCrawlPlayback(post.Location ?? string.Empty, playback))
                .ReplaceAllIgnoreCase("<date>", post.CreatedAt.ToShortDateString())
                .ReplaceAllIgnoreCase("<time>", post.CreatedAt.ToShortTimeString())
                .ReplaceAllIgnoreCase("<elapsed>", FormatElapsedTime(post))
                .ReplaceAllIgnoreCase("<image>", string.Format("\\img {0};\\y{1}", FormatDirectory(imgLocation), offsetY))
                .ReplaceAllIgnoreCase("<logo>", string.Format("\\img {0};\\y{1}", FormatDirectory(logoLocation), offsetY))
                .ReplaceAllIgnoreCase("<postimage>", string.Format("\\img {0};\\y{1}", FormatDirectory(postImageLocation), offsetY))
                .ReplaceAllIgnoreCase("<postvideo>", string.Format("\\mov {0};\\y{1}", FormatDirectory(postVideoLocation), offsetY));

            return messageFormat;
        }

        private static string FormatPostRtf(string format, string imgLocation, string logoLocation, string postImageLocation, string postVideoLocation, int offsetY, UserPost post, bool playback)
        {
            var formatted = FormatPostCrawl(format, imgLocation, logoLocation, postImageLocation, postVideoLocation, offsetY, post, playback);

            return RemoveRtfTags(formatted);
        }

        /// <summary>
        /// Every \f0 is deleted. Each \fs is then removed together with the two characters that
        /// follow it, so \fs24Hello becomes Hello, and the search restarts from the beginning until
        /// none is left.
        /// </summary>
        private static string RemoveRtfTags(string text)
        {
            var removed = text.RemoveLineBreaks(string.Empty).Replace("\\f0", string.Empty);

            // remove any text size rtf
            var textSize = 0;
            while (textSize > -1)
            {
                textSize = removed.IndexOf("\\fs");
                if (textSize < 0)
                {
                    break;
                }

                removed = removed.Remove(textSize, "\\fs".Length + 2);
            }

            return removed;
        }

        private static string FormatModeratorCrawlPost(UserPost post, string imgLocation, string logoLocation, string postImageLocation, int offsetY, bool ignoreRtf)
        {
            // The cast relies on FormatCrawlPost sending only IsMod posts here. ignoreRtf picks
            // Text over RtfFormat. If the chosen value is null or empty, the code falls back to
            // post.Text without stripping.
            var mod = (ModeratorPost)post;
            var messageText = ignoreRtf ? mod.Text : mod.RtfFormat;
            var formatted = string.IsNullOrEmpty(messageText) ? post.Text : RemoveRtfTags(messageText);
            return InsertModeratorInformation(formatted, post.User, imgLocation, logoLocation, postImageLocation, offsetY);
        }

        private static string InsertModeratorInformation(string formatted, string username, string imgLocation, string logoLocation, string postImageLocation, int offsetY)
        {
            // Tags go right after the first \lang followed by digits, for example after \lang1033.
            // With no match, Index is 0 and the value is empty, so the tags go at the very start.
            // The inserted order is logo, avatar, post image, then the username, all sharing one
            // offsetY.
            var langMatch = Regex.Match(formatted, @"\\lang\d+");
            var idx = langMatch.Index + langMatch.ToString().Length;

            // add image tags wherever
            var newFormat = string.Format("\\img {0};\\y{1}  \\img {2};\\y{1}  \\img {3};\\y{1}  {4}", FormatDirectory(logoLocation), offsetY, FormatDirectory(imgLocation), FormatDirectory(postImageLocation), username);
            return formatted.Insert(idx, newFormat);
        }

        /// <summary>
        /// For moderator posts only the username, real name and message are filled in. The source,
        /// location, date, elapsed and time tokens become empty.
        /// </summary>
        private static string FormatModeratorPagePost(string format, UserPost post, bool playback)
        {
            return format
                .ReplaceAllIgnoreCase("<username>", FormatForPagePlayback(post.User, playback))
                .ReplaceAllIgnoreCase("<realname>", FormatForPagePlayback(post.RealName, playback))
                .ReplaceAllIgnoreCase("<message>", FormatForPagePlayback(post.Text, playback))
                .ReplaceAllIgnoreCase("<source>", string.Empty)
                .ReplaceAllIgnoreCase("<location>", string.Empty)
                .ReplaceAllIgnoreCase("<date>", string.Empty)
                .ReplaceAllIgnoreCase("<elapsed>", string.Empty)
                .ReplaceAllIgnoreCase("<time>", string.Empty);
        }

        public static string FormatPagePost(string format, UserPost post, bool playback)
        {
            if (!post.IsMod)
            {
                return FormatPostPage(format, post, playback);
            }

            return FormatModeratorPagePost(format, post, playback);
        }

        public static string FormatCrawlPost(string format, string imgLocation, string logoLocation, string postImageLocation, string postVideoLocation, int offsetY, UserPost post, bool playback, bool ignoreRtf)
        {
            if (!post.IsMod)
            {
                return FormatPostRtf(format, imgLocation, logoLocation, postImageLocation, postVideoLocation, offsetY, post, playback);
            }

            // Moderator crawl text ignores both format and postVideoLocation and is built from the
            // post's own content.
            return FormatModeratorCrawlPost(post, imgLocation, logoLocation, postImageLocation, offsetY, ignoreRtf);
        }

        /// <summary>
        /// For example, C:\media\img\ becomes C/media/img/, and trimming the trailing slash gives
        /// C/media/img.
        /// </summary>
        public static string FormatDirectory(string dir)
        {
            // converts from win dir to lyric media dir
            return dir.Replace(@":\", "/")
                      .Replace(@"\", "/")
                      .Replace(@"\\", "//")
                      .TrimEnd(new[] { '/' });
        }

        // replaces image tag with user location image
        public static string FormatForMedia(string nodeText, string imgLocation, string logoLocation, string postImageLocation, string postVideoLocation, bool isLyric)
        {
            // Without isLyric each backslash is doubled, so C:\a.png becomes C:\\a.png. Only bare
            // paths are inserted, with no \img command or offset.
            var formatted = nodeText.ReplaceAllIgnoreCase("<image>", isLyric ? FormatDirectory(imgLocation) : imgLocation.Replace(@"\", @"\\"))
                                    .ReplaceAllIgnoreCase("<logo>", isLyric ? FormatDirectory(logoLocation) : logoLocation.Replace(@"\", @"\\"))
                                    .ReplaceAllIgnoreCase("<postimage>", isLyric ? FormatDirectory(postImageLocation) : postImageLocation.Replace(@"\", @"\\"))
                                    .ReplaceAllIgnoreCase("<postvideo>", isLyric ? FormatDirectory(postVideoLocation) : postVideoLocation.Replace(@"\", @"\\"));

            return formatted;
        }

        public static string FormatForImageRetainPath(string nodeText, string imgLocation, string logoLocation, string postImageLocation, string postVideoLocation)
        {
            var formatted = nodeText.ReplaceAllIgnoreCase("<image>", imgLocation)
                                    .ReplaceAllIgnoreCase("<logo>", logoLocation)
                                    .ReplaceAllIgnoreCase("<postimage>", postImageLocation)
                                    .ReplaceAllIgnoreCase("<postvideo>", postVideoLocation);

            return formatted;
        }

        /// <summary>
        /// Only the largest non-zero unit is reported: 26 hours gives 1 day and 90 seconds gives 1
        /// minute. An age under one second, or a CreatedAt in the future, leaves no positive
        /// component, so the seconds count is clamped to 1.
        /// </summary>
        public static string FormatElapsedTime(UserPost post)
        {
            var elapsed = DateTime.Now - post.CreatedAt;
            if (elapsed.Days > 0)
            {
                return Pluralize(Resources.TimeElapsedStringFormat, TimeElapsedType.Day, elapsed.Days);
            }

            if (elapsed.Hours > 0)
            {
                return Pluralize(Resources.TimeElapsedStringFormat, TimeElapsedType.Hour, elapsed.Hours);
            }

            if (elapsed.Minutes > 0)
            {
                return Pluralize(Resources.TimeElapsedStringFormat, TimeElapsedType.Minute, elapsed.Minutes);
            }

            var seconds = elapsed.Seconds < 1 ? 1 : elapsed.Seconds;
            return Pluralize(Resources.TimeElapsedStringFormat, TimeElapsedType.Second, seconds);
        }

        private static string Pluralize(string format, TimeElapsedType type, int count)
        {
            // The resource format receives the count as argument 0 and the unit name as argument
            // 1. The singular name is used only when the count is exactly 1.
            return string.Format(format, count, (count == 1 ? type.GetSingularName() : type.GetPluralName()));
        }
    }
}
