/*
 * Reports a process's private working set in megabytes, read once per instance from the Process
 * category counter for the process's name. The parameterless constructor makes the prototype,
 * which holds 0. GetNext makes a sampled instance, and any failure while reading leaves its value
 * at 0.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System.Diagnostics;
    using MivaTro.Enterprise.Logging.Properties;

    internal class MemoryPrivateWorkingSetProcessMetric : IProcessMetric
    {
        /// <summary>
        /// Internal so the shared working set metric reads the same counter.
        /// </summary>
        internal const string CategoryName = "Process";
        internal const string CounterName = "Working Set - Private";
        private readonly float memoryUsage;

        /// <summary>
        /// Passes a null process, so the prototype reads nothing.
        /// </summary>
        private MemoryPrivateWorkingSetProcessMetric()
            : this(null)
        { }

        private MemoryPrivateWorkingSetProcessMetric(Process process)
        {
            if (process == null)
                return;

            try
            {
                using (var counter = new PerformanceCounter(CategoryName, CounterName, process.ProcessName))
                {
                    // The counter gives bytes, so 52428800 becomes 50 MB. A missing instance or
                    // counter throws, and the catch leaves 0.
                    this.memoryUsage = counter.NextValue() / ProcessMetricsFetcher.MemoryFactor;
                }
            }
            catch
            { }
        }

        public string Value
        {
            get
            {
                // Rounds to two places, for example 50.126 to 50.13, inside the resource's MB
                // format.
                return string.Format(Resources.MbValueFormat, System.Math.Round(this.memoryUsage, 2));
            }
        }

        public string Description
        {
            get
            {
                return Resources.MemoryPrivateWorkingSetText;
            }
        }

        public ProcessMetricType Type
        {
            get
            {
                return ProcessMetricType.MemoryPrivateWorkingSet;
            }
        }

        public IProcessMetric GetNext(Process process)
        {
            return new MemoryPrivateWorkingSetProcessMetric(process);
        }

        public override string ToString()
        {
            return string.Format(Resources.MetricToStringFormat, this.Description, this.Value);
        }

        internal static IProcessMetric GetPrototype()
        {
            return new MemoryPrivateWorkingSetProcessMetric();
        }
    }
}
