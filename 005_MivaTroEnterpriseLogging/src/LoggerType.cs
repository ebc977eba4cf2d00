/*
 * Kinds of logger: ITech, File and ServiceLogger, with the values 0, 1 and 2 in that order.
 */
namespace MivaTro.Enterprise.Logging
{
    public enum LoggerType
    {
        ITech,

        File,

        ServiceLogger,
    }
}
