using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using MivaTro.Enterprise.Logging.Properties;
using MivaTro.Enterprise.Logging.Logger;

namespace MivaTro.Enterprise.Logging
{
    public static class LogManager
    {
        /// <summary>
        /// Created lazily on first use; the Manager property and GetLogManager both fill it.
        /// </summary>
        static ILoggerManager manager;

        #region Public Properties

        /// <summary>
        /// Gets or sets the enabled status.
        /// </summary>
        /// <value>
        /// The enabled status.
        /// </value>
        public static bool Enabled
        {
            get { return Manager.Enabled; }
            set { Manager.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets the config file.
        /// </summary>
        /// <value>
        /// The config file.
        /// </value>
        public static string ConfigFile
        {
            get { return Manager.ConfigFile; }
            set { Manager.ConfigFile = value; }
        }

        /// <summary>
        /// Gets or sets the headers.
        /// </summary>
        /// <value>
        /// The headers.
        /// </value>
        public static string[] Headers
        {
            get { return Manager.Headers; }
            set { Manager.Headers = value; }
        }

        /// <summary>
        /// Gets the manager.
        /// </summary>
        /// <value>
        /// The manager.
        /// </value>
        private static ILoggerManager Manager { get { return manager ?? (manager = GetLogManager()); } }

        /// <summary>
        /// Gets or sets a value indicating whether [show process metrics].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [show process metrics]; otherwise, <c>false</c>.
        /// </value>
        public static bool ShowProcessMetrics
        {
            get { return Manager.ShowProcessMetrics; }
            set { Manager.ShowProcessMetrics = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show machine metrics].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [show machine metrics]; otherwise, <c>false</c>.
        /// </value>
        public static bool ShowMachineMetrics
        {
            get { return Manager.ShowMachineMetrics; }
            set { Manager.ShowMachineMetrics = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Arguments only take effect on the first call; once a manager exists they are ignored and
        /// the existing instance is returned.
        /// </summary>
        public static ILoggerManager GetLogManager(string appName = "Log", LoggerType loggerType = LoggerType.ITech, string configFile = null, Logger.LoggerSettings settings = null)
        {
            if (manager == null)
                Initialize(appName, loggerType, configFile, settings);
            
            return manager;
        }

        private static void Initialize(string appName, LoggerType loggerType, string configFile = null, Logger.LoggerSettings settings=null)
        {
            // Not reached from GetLogManager, which only calls here while the manager is null.
            if (manager != null)
                Shutdown();

            manager = LoggerManagerFactory.GetLogger(appName, loggerType);            
            // An empty config path plus default settings derived from the application name are
            // used when the caller passes none.
            SetConfigFile(configFile ?? String.Empty, settings ?? new LoggerSettings(appName));
            // Must follow SetConfigFile so the root log folder read from settings is the one
            // created.
            manager.Initialize();
        }

        /// <summary>
        /// Gets a logger.
        /// </summary>
        /// <param name="name">The logger's category name.</param>
        /// <returns>The new logger.</returns>
        public static ILogger GetLogger(string name)
        {
            return Manager.GetLogger(name);
        }

        /// <summary>
        /// Gets a logger.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The new logger.</returns>
        public static ILogger GetLogger(this object value)
        {
            return Manager.GetLogger(value);
        }

        /// <summary>
        /// Logs the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        public static void Log(object value)
        {
            // Throws NullReferenceException when value is null.
            Manager.Log(value.ToString());
        }

        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void Log(string message)
        {
            Manager.Log(message);
        }

        /// <summary>
        /// Logs the specified exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void Log(Exception exception)
        {            
            Manager.Log(exception);
        }

        /// <summary>
        /// Logs the specified category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception.</param>
        public static void Log(string category, string message, Exception exception)
        {
            Manager.Log(category, message, exception, LogLevel.Info);
        }

        /// <summary>
        /// Logs the specified category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="level">The level.</param>
        public static void Log(string category, string message, Exception exception, LogLevel level)
        {
            Manager.Log(category, message, exception, level);
        }

        public static void Log(string category, string message)
        {
            Manager.Log(category, message, LogLevel.Info);
        }

        public static void Log(string category, string message, LogLevel level)
        {
            Manager.Log(category, message, level);
        }

        public static void Log(string message, Exception exception)
        {
            Manager.Log(message, exception, LogLevel.Error);
        }

        public static void Log(string message, Exception exception, LogLevel level)
        {
            Manager.Log(message, exception, level);
        }

        /// <summary>
        /// Logs the process metrics.
        /// </summary>
        public static void LogProcessMetrics(string processName=null)
        {
            Manager.LogMetrics(false, true, processName);
        }

        /// <summary>
        /// Logs the machine metrics.
        /// </summary>
        public static void LogMachineMetrics()
        {
            Manager.LogMetrics(true, false, null);
        }

        /// <summary>
        /// Logs all metrics.
        /// </summary>
        public static void LogAllMetrics(string processName = null)
        {
            Manager.LogMetrics(true, true, processName);
        }

        /// <summary>
        /// Shows the current log file in a default program.
        /// </summary>
        public static void ShowCurrentLog()
        {
            // The manager's show methods already queue their own work item, so this adds a second
            // hop onto the thread pool.
            ThreadPool.QueueUserWorkItem(delegate
            {
                Manager.ShowCurrentLog();
            });
        }

        /// <summary>
        /// Shows the current log folder in a default program.
        /// </summary>
        public static void ShowCurrentLogFolder()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                Manager.ShowCurrentLogFolder();
            });

        }

        /// <summary>
        /// Shows the log folder.
        /// </summary>
        /// <param name="path">The path.</param>
        public static void ShowLogFolder(string path)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                // A missing folder and a failure to start the shell both end in the error message
                // box.
                if (Directory.Exists(path))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(path);
                        return;
                    }
                    catch
                    {
                    }
                }

                MessageBox.Show(string.Format(Resources.MissingLogFolderMessage, path), Resources.MissingLogFolderTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
        }

        /// <summary>
        /// Shows the current config file.
        /// </summary>
        public static void ShowCurrentConfigFile()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                Manager.ShowCurrentConfigFile();
            });
        }

        /// <summary>
        /// Shuts down this instance.
        /// </summary>
        public static void Shutdown()
        {
            // Calling this before any logging first creates a manager through Manager, then shuts
            // it down.
            Manager.Shutdown();
        }

        /// <summary>
        /// Formats the exception.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception.</param>
        /// <returns></returns>
        public static string FormatException(string message, Exception exception)
        {
            var builder = new StringBuilder();

            if (!string.IsNullOrEmpty(message))
                builder.AppendLine(message);

            // Each exception in the InnerException chain is appended in full, outermost first; a
            // null exception yields only the message line or an empty string.
            while (exception != null)
            {
                builder.AppendLine(exception.ToString());
                exception = exception.InnerException;
            }

            return builder.ToString();
        }

        #endregion

        #region Public Members

        public static void Log(string message, LogLevel level)
        {
            Manager.Log(message, level);
        }

        #endregion

        #region Internal Methods

        private static void SetConfigFile(string configFile, Logger.LoggerSettings settings)
        {
            Manager.SetConfigFile(configFile, settings);
        }
        #endregion


    }
}
