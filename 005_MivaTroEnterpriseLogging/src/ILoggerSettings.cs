/*
 * Logger settings: whether logging is enabled, header lines, the root log folder, the largest log
 * file size, and whether machine and process metrics are shown.
 */
namespace MivaTro.Enterprise.Logging
{
    public interface ILoggerSettings
    {
        string[] Headers { get; set; }

        bool Enabled { get; set; }

        long MaxLogFileSize { get; set; }

        string RootLogFolder { get; set; }

        bool ShowProcessMetrics { get; set; }

        bool ShowMachineMetrics { get; set; }
    }
}
