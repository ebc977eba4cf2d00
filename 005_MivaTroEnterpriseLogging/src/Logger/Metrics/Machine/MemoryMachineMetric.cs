/*
 * Reports machine memory as total, available and used megabytes, one figure per line. The figures
 * are read once, when GetNext builds a non-prototype instance, from the shared memory fetcher. The
 * prototype made with ignore set holds no dictionary.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Machine
{
    using System.Collections.Generic;
    using System.Text;
    using MivaTro.Enterprise.Logging.Properties;

    internal class MemoryMachineMetric : IMachineMetric
    {
        private const string MbFormat = "{0}MB {1}";
        private readonly IDictionary<string, float> memory;

        /// <summary>
        /// With ignore set the dictionary stays null. Only GetPrototype passes true.
        /// </summary>
        private MemoryMachineMetric(bool ignore = false)
        {
            if (ignore)
                return;

            this.memory = new Dictionary<string, float>();

            // Each fetcher property runs its own query, so Used reads Total and Available again.
            // It need not equal the difference of the two figures stored just before it.
            this.memory[Resources.TotalText] = MachineMemoryFetcher.Instance.Total;
            this.memory[Resources.AvailableText] = MachineMemoryFetcher.Instance.Available;
            this.memory[Resources.UsedText] = MachineMemoryFetcher.Instance.Used;
        }

        public string Value
        {
            get
            {
                StringBuilder builder = new StringBuilder();

                foreach (var pair in this.memory)
                    builder.AppendLine(string.Format(MemoryMachineMetric.MbFormat, System.Math.Round(pair.Value, 2), pair.Key));

                // Strips the line break that AppendLine left after the last figure, so the value
                // ends on a figure.
                return builder.ToString().TrimEnd('\r', '\n');
            }
        }

        public string Description
        {
            get
            {
                return Resources.MemoryText;
            }
        }

        public MachineMetricType Type
        {
            get
            {
                return MachineMetricType.Memory;
            }
        }

        public IMachineMetric GetNext()
        {
            return new MemoryMachineMetric();
        }

        public override string ToString()
        {
            return string.Format(Resources.MetricToStringWithNewLineFormat, this.Description, this.Value);
        }

        internal static IMachineMetric GetPrototype()
        {
            return new MemoryMachineMetric(true);
        }
    }
}
