/*
 * Reports how long the machine has been running, read once when GetNext builds a new instance. The
 * prototype keeps a zero span.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Machine
{
    using System;
    using MivaTro.Enterprise.Infrastructure.Windows;
    using MivaTro.Enterprise.Logging.Properties;

    internal class UptimeMachineMetric : IMachineMetric
    {
        /// <summary>
        /// Stays at zero in the prototype built with ignore set.
        /// </summary>
        private System.TimeSpan uptime;

        private UptimeMachineMetric(bool ignore = false)
        {
            if (ignore)
                return;

            // The 64-bit count, e.g. 90000000 ms gives 1.01:00:00. Where it is missing (Mono), the
            // 32-bit count since the system started, which wraps after 49.7 days.
            try
            {
                this.uptime = TimeSpan.FromMilliseconds(Kernel32.GetTickCount64());
            }
            catch (EntryPointNotFoundException)
            {
                // TickCount is a signed int that turns negative after about 24.9 days. The cast to
                // uint keeps it counting up, so -2147483648 becomes 2147483648 ms, that is
                // 24.20:31:23.6480000.
                this.uptime = TimeSpan.FromMilliseconds((uint)Environment.TickCount);
            }
        }

        public string Value
        {
            get
            {
                // The default TimeSpan text, in days.hours:minutes:seconds form.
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

        public MachineMetricType Type
        {
            get
            {
                return MachineMetricType.Uptime;
            }
        }

        public IMachineMetric GetNext()
        {
            return new UptimeMachineMetric();
        }

        public override string ToString()
        {
            return string.Format(Resources.MetricToStringFormat, this.Description, this.Value);
        }

        internal static IMachineMetric GetPrototype()
        {
            return new UptimeMachineMetric(true);
        }
    }
}
