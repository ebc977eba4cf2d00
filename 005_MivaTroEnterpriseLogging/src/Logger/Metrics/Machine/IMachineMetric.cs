/*
 * A machine-wide metric that gives a text value, a description and its kind. GetNext makes a
 * freshly sampled copy of it.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Machine
{
    internal interface IMachineMetric
    {
        string Value { get; }

        string Description { get; }

        MachineMetricType Type { get; }

        IMachineMetric GetNext();
    }
}
