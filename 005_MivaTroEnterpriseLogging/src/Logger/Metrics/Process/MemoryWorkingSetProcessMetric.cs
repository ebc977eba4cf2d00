/*
 * Reports a process's working set in megabytes, taken from WorkingSet64 when GetNext builds an
 * instance. The parameterless constructor makes the prototype, and a null process or a failed read
 * leaves 0.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System.Diagnostics;
    using MivaTro.Enterprise.Logging.Properties;

    internal class MemoryWorkingSetProcessMetric : IProcessMetric
    {
        private readonly float memoryUsage;

        private MemoryWorkingSetProcessMetric()
            : this(null)
        { }

        /// <summary>
        /// Null means the prototype, so it returns with memoryUsage still 0.
        /// </summary>
        private MemoryWorkingSetProcessMetric(Process process)
        {
            if (process == null)
                return;

            try
            {
                // A long divided by the float factor gives megabytes, so 314572800 bytes gives
                // 300. A read from an exited process throws, and the catch keeps 0.
                this.memoryUsage = process.WorkingSet64 / ProcessMetricsFetcher.MemoryFactor;
            }
            catch
            { }
        }

        public string Value
        {
            get
            {
                // For example, 12.3456 shows as 12.35 inside the resource's MB format.
                return string.Format(Resources.MbValueFormat, System.Math.Round(this.memoryUsage, 2));
            }
        }

        public string Description
        {
            get
            {
                return Resources.MemoryWorkingSetText;
            }
        }

        public ProcessMetricType Type
        {
            get
            {
                return ProcessMetricType.MemoryWorkingSet;
            }
        }

        public IProcessMetric GetNext(Process process)
        {
            return new MemoryWorkingSetProcessMetric(process);
        }

        public override string ToString()
        {
            return string.Format(Resources.MetricToStringFormat, this.Description, this.Value);
        }

        internal static IProcessMetric GetPrototype()
        {
            return new MemoryWorkingSetProcessMetric();
        }
    }
}
