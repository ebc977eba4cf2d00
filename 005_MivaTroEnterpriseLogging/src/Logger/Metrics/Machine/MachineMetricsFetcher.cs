/*
 * Samples machine metrics by keeping one prototype per kind and asking each selected prototype,
 * through GetNext, for a new instance read at that moment. Each Fetch overload only shapes the
 * type filter that FetchInner applies.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Machine
{
    using System.Collections.Generic;
    using System.Linq;

    internal class MachineMetricsFetcher
    {
        /// <summary>
        /// Built once by the static constructor in the order uptime, memory, disk space. That order
        /// is the order of every result.
        /// </summary>
        private static readonly IList<IMachineMetric> Prototypes;

        static MachineMetricsFetcher()
        {
            Prototypes = new List<IMachineMetric>() 
            {
                UptimeMachineMetric.GetPrototype(),
                MemoryMachineMetric.GetPrototype(),
                DiskSpaceMachineMetric.GetPrototype(),
            };
        }

        internal IEnumerable<IMachineMetric> Fetch()
        {
            return this.FetchInner(null);
        }

        internal IEnumerable<IMachineMetric> Fetch(MachineMetricType type)
        {
            return this.FetchInner(new[] { type });
        }

        internal IEnumerable<IMachineMetric> Fetch(IList<MachineMetricType> types)
        {
            return this.FetchInner(types);
        }

        private IEnumerable<IMachineMetric> FetchInner(IList<MachineMetricType> types)
        {
            // A null list selects every prototype. Otherwise, for example, a list of DiskSpace
            // then Uptime still yields uptime first, because the prototype order decides. ToList
            // makes every sample read now, not again on each enumeration.
            return MachineMetricsFetcher.Prototypes
                .Where(i => types == null || types.Contains(i.Type))
                .Select(i => i.GetNext())
                .ToList();
        }
    }
}
