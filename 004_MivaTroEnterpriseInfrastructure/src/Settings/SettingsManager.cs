/*
 * Caches settings files by path and, inside each file, settings sections by the name of their
 * element. SettingsFile reads a file once, when it is first requested, and keeps each top-level
 * child as raw XML. SettingsNode turns that XML into an object only when GetSettings asks for a
 * type, and keeps the result. UpdateSettings puts a new object into a section and rewrites the
 * whole file, writing untouched sections back as their raw XML. The static table in
 * SettingsManager means every caller passing the same path string shares one SettingsFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MivaTro.Enterprise.Infrastructure.Xml;
using System.Xml;

namespace MivaTro.Enterprise.Infrastructure.Settings
{
    public class SettingsManager
    {
        /// <summary>
        /// Keys are compared as exact strings, so two spellings of one file, such as a relative
        /// path and a full path, load separate copies.
        /// </summary>
        static Dictionary<string, SettingsFile> settingsTable;

        static SettingsManager()
        {
            settingsTable = new Dictionary<string, SettingsFile>();
        }

        public static SettingsFile GetSettingsFile(string path)
        {
            SettingsFile fileSettings;

            if (settingsTable.ContainsKey(path) == false)
            {
                fileSettings = new SettingsFile(path);
                settingsTable[path] = fileSettings;
            }
            else
            {
                fileSettings = settingsTable[path];
            }

            return fileSettings;
        }

        public static T GetSettings<T>(string path, string name)
        {
            return GetSettingsFile(path).GetSettings<T>(name);
        }

        public static void UpdateSettings(string file, string name, object settings)
        {
            GetSettingsFile(file).UpdateSettings(name, settings);
        }
    }

    public class SettingsNode
    {
        public SettingsNode(string name)
        {
            this.Name = name;
        }

        public SettingsNode(XmlReader reader)
        {
            this.ReadXml(reader);
        }

        private object Settings { get; set; }
        private string Xml { get; set; }

        public string Name { get; private set; }

        public void ReadXml(XmlReader reader)
        {
            // Name must be read before ReadOuterXml, because that call moves the reader past the
            // element.
            this.Name = reader.Name;
            this.Xml = reader.ReadOuterXml();
        }

        public void WriteXml(XmlWriter writer)
        {
            if (this.Settings == null)
            {
                if (this.Xml != null)
                {
                    // Sections that were never read or updated are copied back unparsed, so their
                    // content survives a save unchanged. A node with neither an object nor XML
                    // writes nothing.
                    writer.WriteRaw(this.Xml);
                }
                return;
            }

            writer.WriteObject(this.Name, this.Settings);
        }

        public T GetSettings<T>()
        {
            // The XML is parsed on the first request for T and the object is cached. A later
            // request for a different type parses the XML again and replaces the cached object.
            if (this.Settings is T == false)
            {
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(this.Xml)))
                {
                    this.Settings = stream.ReadObject<T>();
                }
            }

            return (T)this.Settings;
        }

        public void UpdateSettings(object settings)
        {
            this.Settings = settings;
        }
    }

    public class SettingsFile
    {
        private string path;
        private Dictionary<string, SettingsNode> nodes;

        public SettingsFile(string path)
        {
            this.path = path;
            this.nodes = new Dictionary<string, SettingsNode>();
            this.LoadFile();
        }

        private SettingsNode GetNode(string name)
        {
            if (this.nodes.ContainsKey(name) == false)
            {
                SettingsNode node = new SettingsNode(name);
                this.nodes[name] = node;
            }

            return this.nodes[name];
        }

        private void LoadFile()
        {
            if (File.Exists(this.path) == false)
            {
                return;
            }

            using (XmlReader reader = XmlReader.Create(this.path))
            {
                // An optional XML declaration is skipped, then the reader steps inside the root
                // element; the root's own name is not checked.
                reader.Read();

                if (reader.NodeType == XmlNodeType.XmlDeclaration)
                {
                    reader.Read();
                }

                reader.ReadStartElement();

                while (reader.NodeType == XmlNodeType.Element)
                {
                    SettingsNode node = new SettingsNode(reader);
                    this.nodes[node.Name] = node;
                    // MoveToContent skips whitespace between children. The loop stops when it
                    // reaches the root's end tag.
                    reader.MoveToContent();
                }
            }
        }

        private void SaveFile()
        {
            using (XmlWriter writer = XmlWriter.Create(this.path))
            {
                // The root element is named after the file with spaces removed; for example, "My
                // Settings.xml" gives <MySettings>.
                string name = Path.GetFileNameWithoutExtension(this.path);
                name = name.Replace(" ", "");

                writer.WriteStartElement(name);

                foreach (SettingsNode node in this.nodes.Values)
                {
                    node.WriteXml(writer);
                }

                writer.WriteEndElement();
            }
        }

        public T GetSettings<T>(string name)
        {
            if (this.nodes.ContainsKey(name))
            {
                return this.nodes[name].GetSettings<T>();
            }

            // A section that is not in the file gives default(T) and creates no node.
            return default(T);
        }

        public void UpdateSettings(string name, object settings)
        {
            // A new name creates a node here, so the section is added by the save that follows.
            this.GetNode(name).UpdateSettings(settings);
            this.SaveFile();
        }
    }
}
