/*
 * Reports a process's name and id as one metric line. GetPrototype returns an instance with empty
 * fields, and GetNext builds a fresh instance for a given process; both constructors are private,
 * so instances come only through these two methods.
 */
using MivaTro.Enterprise.Logging.Properties;

namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    internal class IdentifierProcessMetric : IProcessMetric
    {
        #region Constants

        private const string IdentifierValueFormat = "{0} ({1})";

        #endregion

        #region Fields

        private readonly int processId;
        private readonly string processName;

        #endregion

        #region Constructors

        private IdentifierProcessMetric() : this(null)
        {
        }

        private IdentifierProcessMetric(System.Diagnostics.Process process)
        {
            // With no process, the name stays null and the id stays 0, so Value reads " (0)".
            if (process == null) return;

            // If reading fails, the fields read so far are kept: a name read before Id throws
            // gives "name (0)".
            try
            {
                processName = process.ProcessName;
                processId = process.Id;
            }
            catch
            {
            }
        }
        #endregion

        #region IProcessMetric Members

        public string Value
        {
            // Example: name "app" and id 42 give "app (42)".
            get { return string.Format(IdentifierValueFormat, processName, processId); }
        }

        public string Description
        {
            get { return Resources.IdentifierText; }
        }

        public ProcessMetricType Type
        {
            // This metric reports ProcessMetricType.Identifier as its type.
            get { return ProcessMetricType.Identifier; }
        }

        public IProcessMetric GetNext(System.Diagnostics.Process process)
        {
            return new IdentifierProcessMetric(process);
        }

        public override string ToString()
        {
            return string.Format(Resources.MetricToStringFormat, Description, Value);
        }
        #endregion

        internal static IProcessMetric GetPrototype()
        {
            return new IdentifierProcessMetric();
        }
    }
}
