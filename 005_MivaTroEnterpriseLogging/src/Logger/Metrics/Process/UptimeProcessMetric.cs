/*
 * Reports how long a process has been running, as now minus its start time, worked out once when
 * GetNext builds an instance. The prototype and any failure keep a zero span.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System;
    using System.Diagnostics;
    using MivaTro.Enterprise.Logging.Properties;

    internal class UptimeProcessMetric : IProcessMetric
    {
        /// <summary>
        /// Zero for the prototype, or when the start time cannot be read.
        /// </summary>
        private System.TimeSpan uptime;

        private UptimeProcessMetric()
            : this(null)
        { }

        private UptimeProcessMetric(Process process)
        {
            if (process == null)
                return;

            try
            {
                // StartTime throws for an exited process or one whose details cannot be read. The
                // catch keeps the span at zero.
                DateTime starttime = process.StartTime;

                // Both times are local times. For example, a start at 09:00 read at 10:30:15 gives
                // about 01:30:15.
                this.uptime = DateTime.Now - starttime;
            }
            catch
            { }
        }

        public string Value
        {
            get
            {
                return this.uptime.ToString();
            }
        }

        public string Description
        {
            get
            {
                return Resources.UptimeText;
            }
        }

        public ProcessMetricType Type
        {
            get
            {
                return ProcessMetricType.Uptime;
            }
        }

        public IProcessMetric GetNext(Process process)
        {
            return new UptimeProcessMetric(process);
        }

        public override string ToString()
        {
            return string.Format(Resources.MetricToStringFormat, this.Description, this.Value);
        }

        internal static IProcessMetric GetPrototype()
        {
            return new UptimeProcessMetric();
        }
    }
}
