/*
 * Declares the logging contract. A message, an object or an exception can be logged alone or with
 * a level, and each message form also has an overload that takes a category first. Info, Warning
 * and Error are shorthands that take only a message.
 */
namespace MivaTro.Enterprise.Logging
{
    using System;

    public interface ILogger
    {
        void Log(string message);

        void Log(object value);

        void Log(Exception exception);

        void Log(string message, LogLevel level);

        void Log(string message, Exception exception);

        void Log(string message, Exception exception, LogLevel level);

        void Info(string message);

        void Warning(string message);

        void Error(string message);

        // Same as above, but with category.
        void Log(string category, string message);

        void Log(string category, string message, LogLevel level);

        void Log(string category, string message, Exception exception);

        void Log(string category, string message, Exception exception, LogLevel level);
    }
}
