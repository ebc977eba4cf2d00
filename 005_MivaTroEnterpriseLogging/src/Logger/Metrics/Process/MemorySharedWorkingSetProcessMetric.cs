/*
 * The parameterless constructor builds the prototype, which holds 0. GetNext builds a per-process
 * instance that is sampled once, in its constructor. The figure is only as current as that
 * construction, and any failure while reading leaves it at 0.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System.Diagnostics;
    using MivaTro.Enterprise.Logging.Properties;

    /// <summary>
    /// Reports the shared working set, the working set less its private part, in megabytes.
    /// </summary>
    internal class MemorySharedWorkingSetProcessMetric : IProcessMetric
    {
        /// <summary>
        /// Megabytes. It stays 0 for the prototype or after a failed read.
        /// </summary>
        private readonly float memoryUsage;

        private MemorySharedWorkingSetProcessMetric()
            : this(null)
        { }

        private MemorySharedWorkingSetProcessMetric(Process process)
        {
            // A null process means the prototype, so nothing is read.
            if (process == null)
                return;

            try
            {
                // The private part comes from the same counter as the private working set metric.
                // Divided by a float constant, e.g. 104857600 bytes gives 100 MB.
                using (var counter = new PerformanceCounter(MemoryPrivateWorkingSetProcessMetric.CategoryName, MemoryPrivateWorkingSetProcessMetric.CounterName, process.ProcessName))
                {
                    // The long minus the float is worked in float. For example, a working set of
                    // 209715200 less 157286400 private gives 52428800, which is 50 MB.
                    this.memoryUsage = (process.WorkingSet64 - counter.NextValue()) / ProcessMetricsFetcher.MemoryFactor;
                }
            }
            catch
            { }
        }

        public string Value
        {
            get
            {
                // Rounded to two places for display, for example 49.996 to 50.
                return string.Format(Resources.MbValueFormat, System.Math.Round(this.memoryUsage, 2));
            }
        }

        public string Description
        {
            get
            {
                return Resources.MemorySharedWorkingSetText;
            }
        }

        public ProcessMetricType Type
        {
            get
            {
                return ProcessMetricType.MemorySharedWorkingSet;
            }
        }

        public IProcessMetric GetNext(Process process)
        {
            return new MemorySharedWorkingSetProcessMetric(process);
        }

        public override string ToString()
        {
            return string.Format(Resources.MetricToStringFormat, this.Description, this.Value);
        }

        internal static IProcessMetric GetPrototype()
        {
            return new MemorySharedWorkingSetProcessMetric();
        }
    }
}
