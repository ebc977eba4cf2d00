/*
 * Holds the logging options, reading them from and writing them to an XML file through the
 * ReadObject and WriteObject helpers. Load remembers the path, so a later Save() writes back to
 * the same file. Every Save writes only over a file that already exists, and read and write
 * failures are swallowed.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using MivaTro.Enterprise.Infrastructure.Xml;
using MivaTro.Enterprise.Infrastructure.Objects;
namespace MivaTro.Enterprise.Logging.Logger
{
    public class LoggerSettings : ILoggerSettings
    {
        #region Fields

        private string currentConfigFile;
        private bool enabled;
        private string[] headers;
        private ListObject<string> includeCategories;
        private ListObject<string> excludeCategories;
        private long maxLogFileSize;
        private string rootLogFolder;
        private bool showMachineMetrics;
        private bool showProcessMetrics;

        #endregion

        #region Constructors

        /// <summary>
        /// The defaults are: enabled, no headers, a size limit of 5242880 bytes (5 MiB), and a root
        /// folder named after the application under the TEMP directory.
        /// </summary>
        public LoggerSettings(string applicationName)
        {
            headers = new string[0];
            enabled = true;
            maxLogFileSize = 5242880;
            string tempPath = Environment.GetEnvironmentVariable("TEMP");
            rootLogFolder = Path.Combine(tempPath, applicationName);
            // The category lists start empty, which LoggerManager's category filter treats as
            // allowing every category.
            includeCategories = new ListObject<string> { ItemName = "Include" };
            excludeCategories = new ListObject<string> { ItemName = "Exclude" };
        }
        #endregion

        #region ILoggerSettings Members

        public string[] Headers 
        {
            get { return headers; }
            set { headers = value; }
        }

        [XmlElement]
        public ListObject<string> IncludeCategories {get { return includeCategories; }}

        [XmlElement]
        public ListObject<string> ExcludeCategories {get {return excludeCategories;	}}

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public long MaxLogFileSize
        {
            // A stored zero falls back to the 5242880-byte default, so a limit of zero never
            // reaches the size checks.
            get { return maxLogFileSize == 0 ? 5242880 : maxLogFileSize; }
            set { maxLogFileSize = value; }
        }

        public string RootLogFolder
        {
            get { return rootLogFolder; }
            set { rootLogFolder = value; }
        }

        public bool ShowProcessMetrics {
            get { return showProcessMetrics; }
            set { showProcessMetrics = value; }
        }

        public bool ShowMachineMetrics
        {
            get { return showMachineMetrics; }
            set { showMachineMetrics = value; }
        }
        #endregion

        public void Load(string configFile)
        {
            currentConfigFile = configFile;

            // For a missing file, Load calls Save(), which returns without writing because the
            // file does not exist.
            if (File.Exists(currentConfigFile))
            {
                try
                {
                    this.ReadObject(currentConfigFile);
                }
                catch { }
            }
            else
            {
                Save();
            }
        }

        public void Save()
        {
            Save(currentConfigFile);
        }

        public void Save(string configFile)
        {
            // Without an existing file nothing is written, and currentConfigFile keeps its old
            // value.
            if (string.IsNullOrEmpty(configFile) || !File.Exists(configFile))
                return;

            currentConfigFile = configFile;

            try
            {
                this.WriteObject(currentConfigFile, "Settings", true);
            }
            catch { }
        }

        public void Save(string configFile, ILoggerSettings defaultSettings)
        {
            // Settings initialized from defaults.
            if (defaultSettings != null)
            {
                // The category lists are not copied from the defaults.
                enabled = defaultSettings.Enabled;
                headers = defaultSettings.Headers;
                maxLogFileSize = defaultSettings.MaxLogFileSize;
                rootLogFolder = defaultSettings.RootLogFolder;
                showProcessMetrics = defaultSettings.ShowProcessMetrics;
                showMachineMetrics = defaultSettings.ShowMachineMetrics;
            }

            Save(configFile);
        }
    }
}
