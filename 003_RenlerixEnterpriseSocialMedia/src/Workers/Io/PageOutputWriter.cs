/*
 * Writes posts for the page scene to the tab's output file, either as delimited text with one line
 * per post or as XML with one element per post and one child per configured column. Both forms
 * format each column through PostFormatter and then insert the playback avatar, logo, post image
 * and video locations from MainController.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    public class PageOutputWriter : IOutputWriter
    {
        private readonly ApplicationController applicationController;
        /// <summary>
        /// Character codes removed from column names before they are used as XML element names.
        /// </summary>
        private readonly int[] invalidChars;

        public PageOutputWriter(ApplicationController controller)
        {
            applicationController = controller;
            invalidChars = new[]
                               {
                                   32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 47, 58, 59, 60, 61, 62, 63, 64, 91,
                                   92, 93, 94, 96, 123, 124, 125, 126
                               };
        }

        /// <summary>
        /// Replaces the text output file with one line per post, built from every column format
        /// joined by the tab's delimiter.
        /// </summary>
        public void WriteToTxt(IEnumerable<UserPost> posts, UserTab tab)
        {
            using (var writer = new StreamWriter(FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, tab.GeneralOptions.Username, FileIo.OutputFilename, FileIo.TxtExtension)))
            {
                string delimiter = tab.OutputOptions.GetDelimiter();
                string lineFormat = BuildLineFormat(tab, delimiter);

                foreach (UserPost userPost in posts)
                {
                    string unformatted = PostFormatter.FormatPagePost(lineFormat, userPost, false);
                    string image = applicationController.MainController.GetPlaybackImageLocation(tab, userPost);
                    string logo = applicationController.MainController.GetLogoImageLocation(tab, userPost);
                    string postImage = applicationController.MainController.GetPlaybackPostImageLocation(tab, userPost);
                    string postVideo = applicationController.MainController.GetPlaybackPostVideoLocation(tab, userPost);

                    string formatted = PostFormatter.FormatForImageRetainPath(unformatted, image, logo, postImage, postVideo);
                    // Trim removes any delimiter characters from both ends. With delimiter "|" and
                    // an empty last column, "a|b|" is written as "a|b".
                    writer.WriteLine(formatted.Trim(delimiter.ToCharArray()));
                }
            }
        }

        /// <summary>
        /// Writes a Posts root with one Post element per post, holding one child element per column
        /// named after the cleaned column name.
        /// </summary>
        public void WriteToXml(IEnumerable<UserPost> posts, UserTab tab)
        {
            using (var writer = XmlWriter.Create(FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, tab.GeneralOptions.Username, FileIo.OutputFilename, FileIo.XmlExtension)))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("Posts");

                foreach (UserPost userPost in posts)
                {
                    writer.WriteStartElement("Post");
                    foreach (ColumnInfo format in tab.OutputOptions.ColumnsFormat)
                    {
                        string unformatted = PostFormatter.FormatPagePost(format.Format, userPost, false);
                        // Image locations are looked up again for every column of the same post.
                        string image = applicationController.MainController.GetPlaybackImageLocation(tab, userPost);
                        string logo = applicationController.MainController.GetLogoImageLocation(tab, userPost);
                        string postImage = applicationController.MainController.GetPlaybackPostImageLocation(tab, userPost);
                        string postVideo = applicationController.MainController.GetPlaybackPostVideoLocation(tab, userPost);

                        string formatted = PostFormatter.FormatForImageRetainPath(unformatted, image, logo, postImage, postVideo);

                        writer.WriteElementString(RemoveInvalidCharacters(format.Name), formatted);
                    }
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        private string BuildLineFormat(UserTab tab, string delimiter)
        {
            string[] formats = tab.OutputOptions.ColumnsFormat.Select(columnInfo => columnInfo.Format).ToArray();
            // With columns "{a}" and "{b}" and delimiter ";", the line format is "{a};{b}".
            return string.Join(delimiter, formats);
        }

        private string RemoveInvalidCharacters(string text)
        {
            // Applies each code in invalidChars in turn, removing every occurrence of that
            // character from the text.
            return invalidChars.Aggregate(text, (current, invalidChar) => current.Replace(((char)invalidChar).ToString(), string.Empty));
        }
    }
}
