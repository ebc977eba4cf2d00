namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System.Diagnostics;
    using MivaTro.Enterprise.Logging.Properties;

    /// <summary>
    /// Reports PrivateMemorySize64 in megabytes under the shared working set label and type.
    /// </summary>
    internal class MemorySharedWorkingSetProcessMetric : IProcessMetric
    {
        private readonly float memoryUsage;

        private MemorySharedWorkingSetProcessMetric()
            : this(null)
        { }

        private MemorySharedWorkingSetProcessMetric(Process process)
        {
            // Null process or a failed read leaves 0.
            if (process == null)
                return;

            try
            {
                // The long is divided by a float constant, so the result is float, e.g. 104857600
                // bytes gives 100 MB.
                this.memoryUsage = process.PrivateMemorySize64 / ProcessMetricsFetcher.MemoryFactor;
            }
            catch
            { }
        }

        public string Value
        {
            get
            {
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

        /// <summary>
        /// Prototype with no process, kept in the fetcher's list only for GetNext and its Type.
        /// </summary>
        internal static IProcessMetric GetPrototype()
        {
            return new MemorySharedWorkingSetProcessMetric();
        }
    }
}
