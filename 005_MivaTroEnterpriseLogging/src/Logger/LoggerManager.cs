/*
 * Owns the log file: it holds the settings, decides the folder and file names, and writes the
 * entries that its LogQueue thread hands it. It is also a Logger in category "Default", and every
 * logger from GetLogger shares its queue. The order of calls is: construct (which loads the
 * per-user settings), SetConfigFile, then Initialize to create the folders and choose the first
 * file. After that, the queue thread calls OpenLogFile, then WriteEntry for each entry, then
 * CloseLogFile for each batch, rolling to a new file whenever one reaches MaxLogFileSize.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using MivaTro.Enterprise.Logging.Logger.Metrics.Machine;
using MivaTro.Enterprise.Logging.Logger.Metrics.Process;
using MivaTro.Enterprise.Logging.Properties;

namespace MivaTro.Enterprise.Logging.Logger
{
    public class LoggerManager : Logger, ILoggerManager
    {
        #region Constants

        private const string LoggerSettingsConfigFile = "LoggerSettings.xml";
        private const string EntryDateTimeFormat = "yyyy.MM.dd  HH:mm:ss.fff";
        /// <summary>
        /// The time in folder and file names uses underscores because colons are not allowed in
        /// Windows file names.
        /// </summary>
        private const string FolderDateTimeFormat = "yyyy-MM-dd HH_mm_ss";
        private const string FileDateTimeFormat = "yyyy-MM-dd HH_mm_ss";
        /// <summary>
        /// Adds milliseconds, so a retry name made within the same second differs from the name
        /// that failed to open.
        /// </summary>
        private const string FileRenameDateTimeFormat = "yyyy-MM-dd HH_mm_ss_fff";
        private const string LogFileExtension = ".log";

        #endregion

        #region Fields

        private readonly StringBuilder builder;
        private readonly MachineMetricsFetcher machineMetricsFetcher;
        private readonly ProcessMetricsFetcher processMetricsFetcher;
        private readonly LoggerSettings settings;
        private string configFile;
        private string currentLogFile;
        private string currentLogFolder;
        private bool writeHeaders;
        /// <summary>
        /// Null whenever no file is open. WriteEntry drops entries while it is null.
        /// </summary>
        private StreamWriter writer;

        #endregion

        #region Constructors

        public LoggerManager(string applicationName)
        {
            // Creating the queue starts its writer thread, which waits until something is queued.
            logQueue = new LogQueue(this);
            processMetricsFetcher = new ProcessMetricsFetcher();
            machineMetricsFetcher = new MachineMetricsFetcher();
            settings = new LoggerSettings(applicationName);
            category = "Default";

            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), applicationName);
            // Assigning through the property setter loads the per-user settings file into
            // settings. If the file is missing, the defaults stay.
            ConfigFile = Path.Combine(folder, LoggerSettingsConfigFile);
            builder = new StringBuilder();
        }
        #endregion

        #region ILoggerManager Members

        public string RootLogFolder
        {
            get { return settings.RootLogFolder; }
            set { settings.RootLogFolder = value; }
        }

        public long MaxLogFileSize
        {
            get { return settings.MaxLogFileSize; }
            set { settings.MaxLogFileSize = value; }
        }

        public bool Enabled
        {
            get { return settings.Enabled; }
            set { settings.Enabled = value; }
        }

        public string ConfigFile
        {
            get { return configFile; }
            set
            {
                // Reloads only when the path changes; setting the same path again keeps the
                // current in-memory settings.
                if (configFile != value)
                {
                    configFile = value;
                    settings.Load(configFile);
                }
            }
        }

        public string[] Headers
        {
            get { return settings.Headers; }
            set { settings.Headers = value; }
        }

        public bool ShowProcessMetrics
        {
            get { return settings.ShowProcessMetrics; }
            set { settings.ShowProcessMetrics = value; }
        }

        public bool ShowMachineMetrics
        {
            get { return settings.ShowMachineMetrics; }
            set { settings.ShowMachineMetrics = value; }
        }

        public ILogger GetLogger(string name)
        {
            return new Logger(logQueue, name);
        }

        public ILogger GetLogger(object value)
        {
            return new Logger(logQueue, value.GetType().Name);
        }

        /// <summary>
        /// Example with the empty path and new defaults that LogManager passes: File.Exists is
        /// false, so configFile becomes empty. The defaults' enabled flag, headers, size, root
        /// folder and metric flags replace the values the constructor loaded, while the category
        /// lists are kept. The save then writes nothing, because no file exists at that path.
        /// </summary>
        public void SetConfigFile(string defaultConfigFile, ILoggerSettings defaultSettings)
        {
            if (File.Exists(defaultConfigFile))
            {
                ConfigFile = defaultConfigFile;
            }
            else
            {
                configFile = defaultConfigFile;
                settings.Save(configFile, defaultSettings);
            }
        }

        /// <summary>
        /// Must run before the first batch, because OpenLogFile and WriteEntry use the
        /// currentLogFolder and currentLogFile set here. Each run starts a new timestamped folder
        /// under RootLogFolder, holding a file named with the same timestamp.
        /// </summary>
        public void Initialize()
        {
            if (!Directory.Exists(RootLogFolder))
                Directory.CreateDirectory(RootLogFolder);

            string date = DateTime.Now.ToString(FolderDateTimeFormat);
            currentLogFolder = Path.Combine(RootLogFolder, date);

            string fileName = DateTime.Now.ToString(FolderDateTimeFormat) + LogFileExtension;
            currentLogFile = Path.Combine(currentLogFolder, fileName);

            if (!Directory.Exists(currentLogFolder))
                Directory.CreateDirectory(currentLogFolder);
        }

        /// <summary>
        /// The check and the shell open run on a pool thread. A missing file, or a failed start,
        /// ends in an error message box instead.
        /// </summary>
        public void ShowCurrentLog()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                if (File.Exists(currentLogFile))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(currentLogFile);
                        return;
                    }
                    catch
                    {
                    }
                }

                MessageBox.Show(string.Format(Resources.MissingLogFileMessage, currentLogFile), Resources.MissingLogFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
        }

        public void ShowCurrentLogFolder()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                if (Directory.Exists(currentLogFolder))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(currentLogFolder);
                        return;
                    }
                    catch
                    {
                    }
                }

                MessageBox.Show(string.Format(Resources.MissingLogFolderMessage, currentLogFolder), Resources.MissingLogFolderTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
        }

        public void ShowCurrentConfigFile()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                if (File.Exists(ConfigFile))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(ConfigFile);
                        return;
                    }
                    catch
                    {
                    }
                }

                MessageBox.Show(string.Format(Resources.MissingConfigFileFormat, ConfigFile), Resources.MissingConfigFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
        }

        /// <summary>
        /// Clears the queue's running flag so its loop does not begin another pass after the
        /// current one. Then it closes any open file and disposes the shared processor-usage
        /// fetcher.
        /// </summary>
        public void Shutdown()
        {
            logQueue.StopThread();

            if (writer != null)
            {
                writer.Dispose();
                writer = null;
            }

            Metrics.Process.ProcessorUsageFetcher.Instance.Dispose();
        }

        /// <summary>
        /// The metrics text is gathered on the caller's thread and queued as one Info entry in
        /// category "Metrics".
        /// </summary>
        public void LogMetrics(bool machine, bool process, string processName)
        {
            StringBuilder builder = new StringBuilder();
            AddMetrics(builder, machine, process, processName, false);

            logQueue.Log(new LogEntry(LogLevel.Info, "Metrics", builder.ToString(), true));
        }

        /// <summary>
        /// Writes process metrics before machine metrics, each group under its heading, with one
        /// tab-indented line per metric. With both flags false it adds nothing.
        /// </summary>
        private void AddMetrics(StringBuilder bldr, bool machine, bool process, string processName, bool addNewline=true)
        {
            // | binds tighter than &&, so this reads addNewline && (machine | process).
            if (addNewline && machine | process)
                bldr.AppendLine();

            if (process)
            {
                bldr.Append("Process Metrics --\r\n");
                foreach (IProcessMetric metric in processMetricsFetcher.Fetch(processName))
                    bldr.AppendLine("\t" + metric);
            }

            if (machine)
            {
                bldr.Append("Machine Metrics --\r\n");
                foreach (IMachineMetric metric in machineMetricsFetcher.Fetch())
                    bldr.AppendLine("\t" + metric);
            }
        }

        public void OpenLogFile()
        {
            if (!Directory.Exists(currentLogFolder))
                Directory.CreateDirectory(currentLogFolder);

            string fileName = DateTime.Now.ToString(FileDateTimeFormat) + LogFileExtension;
            bool opened = false;
            bool retried = false;
            // Headers go only into a file that does not exist yet, or into one started by a
            // rollover.
            writeHeaders = !File.Exists(currentLogFile);

            // Loops until a file below MaxLogFileSize opens; an over-size file rolls to a new
            // timestamped name and an open failure retries once under a millisecond name, then leaves no file open.
            while (!opened)
            {
                try
                {
                    // FileMode.Append creates the file if needed. FileShare.Read lets the file be
                    // opened for reading while it is being written, and AutoFlush pushes each line
                    // to the file at once.
                    var stream = new FileStream(currentLogFile, FileMode.Append, FileAccess.Write, FileShare.Read);
                    writer = new StreamWriter(stream) { AutoFlush = true };
                    // An existing file at or above MaxLogFileSize (by default 5242880 bytes, which
                    // is 5 × 1024 × 1024) is closed, and the loop tries again with a new
                    // timestamped name.
                    if (writer.BaseStream.Length >= MaxLogFileSize)
                    {
                        CloseLogFile();
                        fileName = DateTime.Now.ToString(FileDateTimeFormat) + LogFileExtension;
                        currentLogFile = Path.Combine(currentLogFolder, fileName);
                        writeHeaders = true;
                    }
                    else
                    {
                        if (writeHeaders)
                        {
                            WriteHeaders();
                            // Each configured header is written as an entry in category "Header".
                            // An include list that lacks "Header", or an exclude list that has it,
                            // filters these lines out.
                            foreach (string header in Headers)
                            {
                                WriteEntry(new LogEntry("Header", header));
                            }

                            writeHeaders = false;
                        }

                        opened = true;
                    }
                }
                catch (Exception)
                {
                    // After a second failure, writer stays null and WriteEntry drops the batch's
                    // entries.
                    CloseLogFile();
                    if (retried)
                        return;
                    retried = true;
                    fileName = DateTime.Now.ToString(FileRenameDateTimeFormat) + LogFileExtension;
                    currentLogFile = Path.Combine(currentLogFolder, fileName);
                }
            }
        }

        private void WriteHeaders()
        {
            writer.WriteLine("Type" + '\t' + "Date\t\t\t\tCategory" + '\t' + "Message");
        }

        internal void WriteEntry(LogEntry entry)
        {
            // Filtering comes first, so a filtered entry never triggers a size check or a
            // rollover.
            if (!ShouldWriteCategory(entry.Category))
                return;

            // A file that could not be opened drops the entry.
            if (writer == null)
                return;

            // The size is checked before every line, so a file can roll over in the middle of a
            // batch. A line that pushes a file past the limit is still written whole to that file.
            if (writer.BaseStream.Length >= MaxLogFileSize)
            {
                CloseLogFile();
                OpenLogFile();
                if (writer == null)
                    return;
            }

            builder.Length = 0;
            builder.Append(entry.Level);
            builder.Append('\t');
            builder.Append(entry.Time.ToString(EntryDateTimeFormat));
            builder.Append('\t');
            builder.Append(entry.Category);
            // Pads short categories to 8 characters: "Net" becomes "Net" followed by five spaces.
            // Longer categories are kept whole.
            if (entry.Category.Length < 8)
                builder.Append(new string(' ', 8 - entry.Category.Length));
            builder.Append('\t');
            builder.Append(entry.Message);

            // The metric flags from the settings decide whether metrics follow every line.
            AddMetrics(builder, ShowMachineMetrics, ShowProcessMetrics, null);

            writer.WriteLine(builder.ToString());
        }

        /// <summary>
        /// A non-empty include list admits only its own categories, and the exclude list applies
        /// after it, so a category in both lists is dropped. Example: with include {A} and exclude
        /// {A, B}, both A and B are dropped.
        /// </summary>
        private bool ShouldWriteCategory(string category)
        {
            if (settings.IncludeCategories.Count > 0 && !settings.IncludeCategories.Contains(category))
                return false;

            if (settings.ExcludeCategories.Contains(category))
                return false;

            return true;
        }

        /// <summary>
        /// Disposing flushes and closes the stream. Resetting to null tells OpenLogFile and
        /// WriteEntry that no file is open.
        /// </summary>
        public void CloseLogFile()
        {
            if (writer != null)
            {
                writer.Dispose();
                writer = null;
            }
        }
        #endregion
    }
}
