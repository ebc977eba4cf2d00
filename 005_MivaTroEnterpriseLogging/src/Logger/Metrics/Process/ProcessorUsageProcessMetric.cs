/*
 * Reports a process's CPU share as a percentage, taken by process name from the shared processor
 * usage fetcher when GetNext builds an instance. The prototype and a null process keep 0.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System.Diagnostics;
    using MivaTro.Enterprise.Logging.Properties;

    internal class ProcessorUsageProcessMetric : IProcessMetric
    {
        private readonly float processorUsage;

        private ProcessorUsageProcessMetric()
            : this(null)
        { }

        private ProcessorUsageProcessMetric(Process process)
        {
            if (process == null)
                return;

            // The first request for a name blocks about a second while the fetcher primes its
            // counter. Later requests return at once.
            this.processorUsage = ProcessorUsageFetcher.Instance.GetNextValue(process.ProcessName);
        }

        public string Value
        {
            get
            {
                // For example, 12.3456 is rounded to 12.35 and placed in the resource's percent
                // format.
                return string.Format(Resources.PrecentFormat, System.Math.Round(this.processorUsage, 2));
            }
        }

        public string Description
        {
            get
            {
                return Resources.ProcessorUsageText;
            }
        }

        public ProcessMetricType Type
        {
            get
            {
                return ProcessMetricType.ProcessorUsage;
            }
        }

        public IProcessMetric GetNext(Process process)
        {
            return new ProcessorUsageProcessMetric(process);
        }

        public override string ToString()
        {
            return string.Format(Resources.MetricToStringFormat, this.Description, this.Value);
        }

        internal static IProcessMetric GetPrototype()
        {
            return new ProcessorUsageProcessMetric();
        }
    }
}
