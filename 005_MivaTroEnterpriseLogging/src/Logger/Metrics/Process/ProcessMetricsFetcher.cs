/*
 * Samples metrics for one process. Each Fetch overload finds the process from an id, from a name
 * (null or empty means the current process) or from a given Process object, takes one type or a
 * list of types or none, and passes both to FetchInner. FetchInner asks each selected prototype
 * for a new instance built from that process, then closes the process. A process that cannot be
 * found gives an empty list.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System.Collections.Generic;
    using System.Linq;

    internal class ProcessMetricsFetcher
    {
        /// <summary>
        /// Bytes per megabyte (2^20), shared by the memory metrics, so 1048576 bytes becomes 1.
        /// </summary>
        public const float MemoryFactor = 1048576f;
        /// <summary>
        /// One prototype per kind. Its only use is to make new instances through GetNext.
        /// </summary>
        private static readonly IList<IProcessMetric> Prototypes;

        static ProcessMetricsFetcher()
        {
            // This list order is the order of the returned metrics, whatever order the requested
            // types come in.
            Prototypes = new List<IProcessMetric>()
            {
                 IdentifierProcessMetric.GetPrototype(),
                 MemoryPrivateWorkingSetProcessMetric.GetPrototype(),
                 MemorySharedWorkingSetProcessMetric.GetPrototype(),
                 MemoryWorkingSetProcessMetric.GetPrototype(),
                 ProcessorUsageProcessMetric.GetPrototype(),
                 ProcessorTimeProcessMetric.GetPrototype(),
                 UptimeProcessMetric.GetPrototype(),
            };
        }

        internal IEnumerable<IProcessMetric> Fetch(int processId)
        {
            return this.FetchInner(ProcessFetcher.GetProcess(processId), null);
        }

        internal IEnumerable<IProcessMetric> Fetch(string processName = null)
        {
            // A null or empty name means the current process. Any other name goes through the
            // by-name lookup, which may return null.
            return this.FetchInner(string.IsNullOrEmpty(processName) ? ProcessFetcher.GetProcess() : ProcessFetcher.GetProcess(processName), null);
        }

        internal IEnumerable<IProcessMetric> Fetch(System.Diagnostics.Process process)
        {
            return this.FetchInner(process, null);
        }

        internal IEnumerable<IProcessMetric> Fetch(ProcessMetricType type, int processId)
        {
            return this.FetchInner(ProcessFetcher.GetProcess(processId), new[] { type });
        }

        internal IEnumerable<IProcessMetric> Fetch(ProcessMetricType type, string processName = null)
        {
            return this.FetchInner(string.IsNullOrEmpty(processName) ? ProcessFetcher.GetProcess() : ProcessFetcher.GetProcess(processName), new[] { type });
        }

        internal IEnumerable<IProcessMetric> Fetch(ProcessMetricType type, System.Diagnostics.Process process)
        {
            return this.FetchInner(process, new[] { type });
        }

        internal IEnumerable<IProcessMetric> Fetch(IList<ProcessMetricType> types, int processId)
        {
            return this.FetchInner(ProcessFetcher.GetProcess(processId), types);
        }

        internal IEnumerable<IProcessMetric> Fetch(IList<ProcessMetricType> types, string processName = null)
        {
            return this.FetchInner(string.IsNullOrEmpty(processName) ? ProcessFetcher.GetProcess() : ProcessFetcher.GetProcess(processName), types);
        }

        internal IEnumerable<IProcessMetric> Fetch(IList<ProcessMetricType> types, System.Diagnostics.Process process)
        {
            return this.FetchInner(process, types);
        }

        /// <summary>
        /// The process is closed in finally, even when the caller passed it in, so the caller must
        /// not rely on that object afterwards. ToList makes every metric read the process before
        /// the close.
        /// </summary>
        private IEnumerable<IProcessMetric> FetchInner(System.Diagnostics.Process process, IList<ProcessMetricType> types)
        {
            try
            {
                // An id or name with no match arrives here as null. The result is then an empty
                // list rather than an exception.
                if (process == null)
                    return new List<IProcessMetric>();

                // A null list selects all seven prototypes. For example, a list of Uptime then
                // MemoryWorkingSet yields the working set metric first, in prototype order.
                return ProcessMetricsFetcher.Prototypes
                    .Where(i => types == null || types.Contains(i.Type))
                    .Select(i => i.GetNext(process))
                    .ToList();
            }
            finally
            {
                if (process != null)
                    process.Close();
            }
        }
    }
}
