/*
 * Writes a tab's posts to its output file, either as plain text with one formatted post per line
 * or as XML with one Post element per post. For each post, the image, logo, post-image and
 * post-video locations are looked up from the main controller. Both methods pass them to the same
 * formatting call, so the two formats carry identical post text.
 */
using System.IO;
using System.Collections.Generic;
using MivaTro.Enterprise.Logging;
using System.Xml;

namespace Renlerix.Enterprise.SocialMedia.Workers.Io {
    using Objects;

    public class CrawlOutputWriter : IOutputWriter {
        /// <summary>
        /// Gives access to the main controller, which resolves each post's media locations.
        /// </summary>
        readonly ApplicationController applicationController;

        public CrawlOutputWriter(ApplicationController controller) {
            this.applicationController = controller;
        }

        public void WriteToTxt(IEnumerable<UserPost> posts, UserTab tab) {
            string fileName = FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, tab.GeneralOptions.Username, FileIo.OutputFilename, FileIo.TxtExtension);
            // A StreamWriter opened with only a path overwrites an existing file rather than
            // appending, so each call replaces the whole output.
            using (var streamWriter = new StreamWriter(fileName)) {
                foreach (UserPost post in posts) {
                    string playbackImageLocation = this.applicationController.MainController.GetPlaybackImageLocation(tab, post);
                    string logoImagePath = this.applicationController.MainController.GetLogoImageLocation(tab, post);
                    string playbackPostImageLocation = this.applicationController.MainController.GetPlaybackPostImageLocation(tab, post);
                    string playbackPostVideoLocation = this.applicationController.MainController.GetPlaybackPostVideoLocation(tab, post);
                    // The output format, vertical offset and IgnoreRtf flag all come from the
                    // tab's output options.
                    string outputPostText = PostFormatter.FormatCrawlPost(tab.OutputOptions.GetOutputFormat(), playbackImageLocation, logoImagePath, playbackPostImageLocation, playbackPostVideoLocation, tab.OutputOptions.OffsetY, post, false, tab.OutputOptions.IgnoreRtf);
                    streamWriter.WriteLine(outputPostText);
                }
            }
        }

        public void WriteToXml(IEnumerable<UserPost> posts, UserTab tab) {
            string fileName = FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, tab.GeneralOptions.Username, FileIo.OutputFilename, FileIo.XmlExtension);
            // XmlWriter.Create also replaces an existing file, and WriteElementString escapes the
            // formatted text as element content.
            using (var writer = XmlWriter.Create(fileName)) {
                writer.WriteStartDocument();
                writer.WriteStartElement("Posts");
                foreach (UserPost post in posts) {
                    string playbackImageLocation = this.applicationController.MainController.GetPlaybackImageLocation(tab, post);
                    string logoImagePath = this.applicationController.MainController.GetLogoImageLocation(tab, post);
                    string playbackPostImageLocation = this.applicationController.MainController.GetPlaybackPostImageLocation(tab, post);
                    string playbackPostVideoLocation = this.applicationController.MainController.GetPlaybackPostVideoLocation(tab, post);
                    string outputPostText = PostFormatter.FormatCrawlPost(tab.OutputOptions.GetOutputFormat(), playbackImageLocation, logoImagePath, playbackPostImageLocation, playbackPostVideoLocation, tab.OutputOptions.OffsetY, post, false, tab.OutputOptions.IgnoreRtf);
                    writer.WriteElementString("Post", outputPostText);
                }
                // Closing the Posts root and then the document keeps the file well formed. An
                // empty sequence still yields an empty Posts element.
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }
    }
}
