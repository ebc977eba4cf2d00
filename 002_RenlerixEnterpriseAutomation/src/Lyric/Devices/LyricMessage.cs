/*
 * Represents one message file and its derived XML and thumbnail files: setting File computes both
 * companion paths from the id in the file name, and ReadDataFromFiles loads the XML state and
 * thumbnail image, then rebuilds the template list from the loaded nodes. NeedsUpdate compares
 * file timestamps to decide whether the companion files must be regenerated, and Templates filters
 * the rebuilt list through the parent device when one is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices.Nodes;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using Renlerix.Enterprise.Automation.Lyric.Devices.Transitions;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.Enterprise.Automation.Lyric.Devices
{
    public class LyricMessage : IDeviceElement, IDisposable
    {
        private readonly List<ILyricTemplate> templates;
        private string file;

        public LyricMessage()
        {
            Nodes = new LyricNodeList();
            Transitions = new LyricTransitionList();

            templates = new List<ILyricTemplate>();
        }

        public event Action<IDeviceElement> Updated;

        public string File
        {
            get { return file; }
            // Example: "D:\show\007.lyr" gives id "7", XmlFile "D:\show\Xml\7.xml" and
            // ThumbnailFile "D:\show\Thumbnails\7.jpg"; a null value throws while the id is
            // derived.
            set
            {
                file = value;
                var baseName = Path.GetDirectoryName(file);
                var id = GetIdFromPath(file);
                XmlFile = Path.Combine(baseName, "Xml\\" + id + ".xml");
                ThumbnailFile = Path.Combine(baseName, "Thumbnails\\" + id + ".jpg");
            }
        }

        public string     Id { get; set; }
        public Image      Image { get; set; }

        [XmlIgnore]
        public DateTime   LastModified { get; set; }

        public string Message { get; set; }
        public string Name    { get; set; }

        public bool NeedsUpdate
        {
            get
            {
                if (!System.IO.File.Exists(XmlFile))
                {
                    return true;
                }

                // If a timestamp cannot be read, the message is treated as current rather than
                // regenerated.
                try
                {
                    DateTime messageLastModified = System.IO.File.GetLastWriteTime(File);
                    DateTime xmlLastModified = System.IO.File.GetLastWriteTime(XmlFile);
                    return messageLastModified > xmlLastModified;
                }
                catch
                {
                    return false;
                }
            }
        }

        [XmlElement] 
        public LyricNodeList       Nodes { get; private set; }

        [XmlIgnore]
        public LyricDevice         ParentDevice { get; set; }

        public IEnumerable<ILyricTemplate> Templates
        {
            // This is evaluated lazily, so the filter uses the parent's settings at the time of
            // enumeration, not at load.
            get
            {
                if (ParentDevice != null)
                {
                    foreach (ILyricTemplate template in templates)
                    {
                        if (!ParentDevice.ShouldIncludeTemplate(template))
                        {
                            continue;
                        }

                        yield return template;
                    }
                }
                else
                {
                    foreach (ILyricTemplate template in templates)
                    {
                        yield return template;
                    }
                }
            }
        }

        public string             ThumbnailFile { get; private set; }

        [XmlElement] 
        public LyricTransitionList Transitions { get; private set; }

        public string             XmlFile { get; private set; }

        public static string GetIdFromPath(string path)
        {
            // Leading zeros are stripped, so "0012.lyr" gives "12"; a name made only of zeros
            // gives an empty id.
            return Path.GetFileNameWithoutExtension(path).TrimStart('0');
        }

        public void Dispose()
        {
            if (Image != null)
            {
                Image.Dispose();
            }
        }

        public ILyricTemplate FindTemplate(string name)
        {
            return templates.FirstOrDefault(item => item.DisplayName == name);
        }

        public bool ReadDataFromFiles()
        {
            try
            {
                // This fills this object from XmlFile, which must happen before UpdateTemplates
                // reads Nodes.
                this.ReadObject(XmlFile);

                using (var stream = System.IO.File.OpenRead(ThumbnailFile))
                using (var source = Image.FromStream(stream))
                {
                    // The image is copied into a new Bitmap so it stays usable after the stream is
                    // closed.
                    Image = new Bitmap(source);
                }

                UpdateTemplates();

                if (Updated != null)
                {
                    Updated(this);
                }

                return true;
            }
            catch
            {
                // Any failure returns false without raising Updated; state already loaded by
                // earlier steps is kept.
                return false;
            }
        }

        private void UpdateTemplates()
        {
            // The list is cleared first so that repeated reads do not duplicate templates.
            templates.Clear();

            foreach (LyricNode node in Nodes)
            {
                templates.AddRange(node.GetTemplates());
            }
        }
    }
}
