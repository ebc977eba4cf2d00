/*
 * A metric about one process that gives a text value, a description and its kind. GetNext makes a
 * new instance sampled from a given process.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System.Diagnostics;

    internal interface IProcessMetric
    {
        string Value { get; }

        string Description { get; }

        ProcessMetricType Type { get; }

        IProcessMetric GetNext(Process process);
    }
}
