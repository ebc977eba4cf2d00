/*
 * Kinds of machine metric. The machine metrics fetcher picks its prototypes by these values.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Machine
{
    internal enum MachineMetricType
    {
        Memory,

        Uptime,

        DiskSpace,
    }
}
