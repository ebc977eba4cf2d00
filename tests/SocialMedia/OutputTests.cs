using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.Workers.Io;
using SocialServices;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// What a tab writes for playback when posts are approved: output.txt or output.xml, and the
    /// post images in the output folder.
    /// </summary>
    public class OutputTests
    {
        // Approving writes output.txt (or output.xml when chosen) with the output posts, and the
        // post image is copied into the output folder at the tab's post image size.
        [Fact]
        public void ApprovedPostsAreWrittenWithTheirImages()
        {
            using (var services = TabMaker.StartServices())
            using (var window = ShoutSession.Start())
            {
                services.Add(new Post { Service = "rss", Account = "news", Id = "1", Text = "goal scored", ImageUrl = "http://media.example.com/goal_640x360.png" });
                services.Add(new Post { Service = "rss", Account = "news", Id = "2", Text = "half time" });
                var app = window.Controller.ApplicationController;
                var page = TabMaker.AddTab(window, "Output", TabMaker.AddRssAccount(app, "News", "http://feeds.example.com/news.rss"));
                var tab = page.Controller.UserTab;
                tab.OutputOptions.AutoSizePostImage = true;
                tab.OutputOptions.PostImageWidth = 320;
                tab.OutputOptions.PostImageHeight = 180;
                string output = FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, "Output", FileIo.OutputFilename, "");

                TabMaker.Settle(page, () => page.Controller.MoveToOutput(new[] { TabMaker.Input(page, "goal scored") }, 0));
                Assert.Contains("goal scored", File.ReadAllText(output + FileIo.TxtExtension));
                string image = Path.Combine(tab.OutputOptions.OutputImageLocation, "httpmedia.example.comgoal_640x360.png");
                Assert.True(ShoutSession.WaitFor(() => File.Exists(image)));
                using (var picture = Image.FromFile(image))
                {
                    Assert.Equal(new Size(320, 180), picture.Size);
                }

                // A new post image size (Preferences › Playback, then OK) resizes the image in
                // the output folder from its original.
                tab.OutputOptions.PostImageWidth = 160;
                tab.OutputOptions.PostImageHeight = 90;
                app.OutputImageResizer.ResizeAll(app.UserTabManager.Tabs);
                using (var picture = Image.FromFile(image))
                {
                    Assert.Equal(new Size(160, 90), picture.Size);
                }

                tab.OutputOptions.OutputType = DataOutputType.Xml;
                TabMaker.Settle(page, () => page.Controller.MoveToOutput(new[] { TabMaker.Input(page, "half time") }, 1));
                Assert.False(File.Exists(output + FileIo.TxtExtension));
                string xml = File.ReadAllText(output + FileIo.XmlExtension);
                Assert.True(xml.IndexOf("goal scored") < xml.IndexOf("half time"), xml);
            }
        }

        // A page scene writes each post as one element per column, named after the column.
        [Fact]
        public void PageSceneWritesOneElementPerColumn()
        {
            using (var services = TabMaker.StartServices())
            using (var window = ShoutSession.Start())
            {
                services.Add(new Post { Service = "rss", Account = "news", Id = "1", Text = "goal scored" });
                var app = window.Controller.ApplicationController;
                var page = TabMaker.AddTab(window, "Page", TabMaker.AddRssAccount(app, "News", "http://feeds.example.com/news.rss"));
                var tab = page.Controller.UserTab;
                tab.OutputOptions.SceneType = SceneType.Page;
                tab.OutputOptions.OutputType = DataOutputType.Xml;

                TabMaker.Settle(page, () => page.Controller.MoveToOutput(new[] { TabMaker.Input(page, "goal scored") }, 0));
                var post = XDocument.Load(FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, "Page", FileIo.OutputFilename, FileIo.XmlExtension)).Root.Element("Post");
                Assert.Equal("goal scored", (string)post.Element("Message"));
                Assert.Equal("goal scored", (string)post.Element("Username"));
            }
        }
    }
}
