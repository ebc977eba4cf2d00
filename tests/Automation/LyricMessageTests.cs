/*
 * Tests how LyricMessage and LyricDevice read a message's exports. The message file 007.lyr sits
 * in a temp folder beside Xml and Thumbnails folders whose files are named by the id 7. Connecting
 * a device that has the path loads the name, nodes, templates and thumbnail. The other test checks
 * NeedsUpdate against the message file's age and whether the XML export exists, and checks that
 * reading fails without a thumbnail.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DeviceStandIns;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using Xunit;

namespace Shout.Tests.Automation
{
    public class LyricMessageTests
    {
        /// <summary>
        /// One Text Window node has two templates, and only the first has a Name and IIUpdate True;
        /// there is also a Sound node. The tests expect the Sound node to be left out and the
        /// second template to be hidden by default.
        /// </summary>
        private const string MessageXml =
            "<Message><Id>7</Id><Name>Lower Third</Name><Message>7</Message><Nodes>" +
            "<Node><Name>Title</Name><Type>Text Window</Type><Templates>" +
            "<Template><Id>1</Id><Name>Headline</Name><Text>Hello</Text><IIUpdate>True</IIUpdate></Template>" +
            "<Template><Id>2</Id><Text>Small</Text></Template></Templates></Node>" +
            "<Node><Name>Unknown</Name><Type>Sound</Type></Node></Nodes></Message>";

        /// <summary>Writes 007.lyr with its Xml\7.xml and Thumbnails\7.jpg exports; returns the message path.</summary>
        private static string WriteMessage(bool thumbnail)
        {
            // A new folder for each call keeps the tests apart.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Xml"));
            Directory.CreateDirectory(Path.Combine(folder, "Thumbnails"));
            var path = Path.Combine(folder, "007.lyr");
            File.WriteAllText(path, "message");
            File.WriteAllText(Path.Combine(folder, "Xml", "7.xml"), MessageXml);
            // The message file is dated a minute older than its XML so the export counts as
            // current; the second test moves it a minute ahead to make it stale.
            File.SetLastWriteTime(path, DateTime.Now.AddMinutes(-1));
            if (thumbnail)
                using (var image = new Bitmap(8, 6))
                    image.Save(Path.Combine(folder, "Thumbnails", "7.jpg"), ImageFormat.Jpeg);
            return path;
        }

        [Fact]
        public void ConnectingReadsEachMessagesXmlAndThumbnail()
        {
            using (var lyric = new LyricStandIn(0))
            {
                var device = new LyricDevice();
                device.MessagePaths.Add(WriteMessage(true));
                var updated = 0;
                // Counts the ElementUpdated events raised while messages are read on connect.
                device.ElementUpdated += element => updated++;
                AutomationTestHelper.Connect(device, lyric.Port);

                var message = device.FindMessage("7");
                Assert.True(updated > 0);
                Assert.Equal("Lower Third", message.Name);
                Assert.Equal(new Size(8, 6), message.Image.Size);
                // Only the Text Window node is kept.
                Assert.Single(message.Nodes);
                Assert.Equal(new[] { "Headline" }, message.Templates.Select(item => item.DisplayName));
                // ShowAll lets the second template through, shown by its id because it has no
                // name.
                device.TemplateFilterOptions = TemplateFilterOptions.ShowAll;
                Assert.Equal(new[] { "Headline", "2" }, message.Templates.Select(item => item.DisplayName));
                device.Disconnect();
            }
        }

        [Fact]
        public void StaleOrMissingExportsNeedUpdateAndAMissingThumbnailFails()
        {
            var message = new LyricMessage { File = WriteMessage(false) };
            // The leading zeros of 007 are dropped from the id.
            Assert.Equal("7", LyricMessage.GetIdFromPath(message.File));
            Assert.False(message.NeedsUpdate);
            // The XML is current but there is no thumbnail, so ReadDataFromFiles returns false.
            Assert.False(message.ReadDataFromFiles());

            File.SetLastWriteTime(message.File, DateTime.Now.AddMinutes(1));
            Assert.True(message.NeedsUpdate);
            File.Delete(message.XmlFile);
            // A missing XML export also needs an update.
            Assert.True(message.NeedsUpdate);
        }
    }
}
