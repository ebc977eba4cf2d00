/*
 * Log levels as bit flags. All combines Info, Warning, Error and Alarm into 15, so it leaves out
 * Normal and Debug.
 */
namespace MivaTro.Enterprise.Logging
{
    public enum LogLevel
    {
        Info = 1,

        Warning = 2,

        Error = 4,

        Alarm = 8,

        Default = 0,

        Normal = 16,

        Debug = 32,

        All = Info | Warning | Error | Alarm,
    }
}
