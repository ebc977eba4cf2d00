/*
 * Reports a process's total processor time, user plus kernel, taken once when GetNext builds an
 * instance. The prototype and any failed read keep a zero span.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System.Diagnostics;
    using MivaTro.Enterprise.Logging.Properties;

    internal class ProcessorTimeProcessMetric : IProcessMetric
    {
        private readonly System.TimeSpan processorTime;

        private ProcessorTimeProcessMetric()
            : this(null)
        { }

        private ProcessorTimeProcessMetric(Process process)
        {
            if (process == null)
                return;

            try
            {
                // This can throw, for example for an exited process or when access is denied. The
                // catch leaves the span at zero.
                this.processorTime = process.TotalProcessorTime;
            }
            catch
            { }
        }

        public string Value
        {
            get
            {
                // The default TimeSpan text, so 90.5 seconds shows as 00:01:30.5000000.
                return this.processorTime.ToString();
            }
        }

        public string Description
        {
            get
            {
                return Resources.ProcessorTimeText;
            }
        }

        public ProcessMetricType Type
        {
            get
            {
                return ProcessMetricType.ProcessorTime;
            }
        }

        public IProcessMetric GetNext(Process process)
        {
            return new ProcessorTimeProcessMetric(process);
        }

        public override string ToString()
        {
            return string.Format(Resources.MetricToStringFormat, this.Description, this.Value);
        }

        internal static IProcessMetric GetPrototype()
        {
            return new ProcessorTimeProcessMetric();
        }
    }
}
