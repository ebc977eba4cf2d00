/*
 * Kinds of process metric. The process metrics fetcher filters its prototypes by these values.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    internal enum ProcessMetricType
    {
        MemoryPrivateWorkingSet,

        MemorySharedWorkingSet,

        MemoryWorkingSet,

        ProcessorTime,

        Uptime,

        ProcessorUsage,

        Identifier,
    }
}
