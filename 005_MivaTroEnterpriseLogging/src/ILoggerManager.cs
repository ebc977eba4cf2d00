/*
 * Extends the logging contract with switches for output, the config file, header lines and metric
 * display. It also adds calls to get a logger by name or object, set a config file with settings,
 * initialize, shut down, show the current log, folder or config file, and log metrics.
 */
namespace MivaTro.Enterprise.Logging
{
    public interface ILoggerManager : ILogger
    {
        bool Enabled { get; set; }

        string ConfigFile { get; set; }

        string[] Headers { get; set; }

        bool ShowMachineMetrics { get; set; }

        bool ShowProcessMetrics { get; set; }

        ILogger GetLogger(string name);

        ILogger GetLogger(object value);

        void SetConfigFile(string configFile, ILoggerSettings settings);

        void Initialize();

        void ShowCurrentLog();

        void ShowCurrentLogFolder();

        void ShowCurrentConfigFile();

        void Shutdown();

        void LogMetrics(bool machine, bool process, string processName);
    }
}
