/*
 * Turns each logging call into a LogEntry and queues it on the shared LogQueue, so no file work
 * happens on the caller's thread. Calls without a category use the one given when the logger was
 * made. Calls with an exception fold the message and the whole inner-exception chain into one text
 * through LogManager.FormatException.
 */
using System;

namespace MivaTro.Enterprise.Logging.Logger
{
    public class Logger : ILogger
    {
        #region Fields

        protected string category;
        protected LogQueue logQueue;
        #endregion

        #region Constructors

        /// <summary>
        /// Lets a subclass such as LoggerManager set up its own queue and category.
        /// </summary>
        protected Logger()
        {
        }

        internal Logger(LogQueue logQueue, string category)
        {
            this.logQueue = logQueue;
            this.category = category;
        }
        #endregion

        #region ILogger Members

        public void Log(string message)
        {
            logQueue.Log(new LogEntry(category, message));
        }

        public void Log(object value)
        {
            // ToString runs here on the caller's thread, so a null value throws before anything is
            // queued.
            logQueue.Log(new LogEntry(category, value.ToString()));
        }

        /// <summary>
        /// The parameter hides the field, so this call's category replaces the logger's own for
        /// this one entry.
        /// </summary>
        public void Log(string category, string message)
        {
            logQueue.Log(new LogEntry(category, message));
        }

        public void Log(string category, string message, LogLevel level)
        {
            logQueue.Log(new LogEntry(level, category, message));
        }

        public void Log(string category, string message, Exception exception)
        {
            // With a category and an exception but no level, the entry is a Warning. The overloads
            // that take an exception without a category default to Error.
            logQueue.Log(new LogEntry(LogLevel.Warning, category, LogManager.FormatException(message, exception)));
        }

        public void Log(string category, string message, Exception exception, LogLevel level)
        {
            logQueue.Log(new LogEntry(level, category, LogManager.FormatException(message, exception)));
        }

        public void Log(Exception exception)
        {
            logQueue.Log(new LogEntry(LogLevel.Error, category, LogManager.FormatException(string.Empty, exception)));
        }

        public void Log(string message, LogLevel level)
        {
            logQueue.Log(new LogEntry(level, category, message));
        }

        public void Log(string message, Exception exception)
        {
            logQueue.Log(new LogEntry(LogLevel.Error, category, LogManager.FormatException(message, exception)));
        }

        public void Log(string message, Exception exception, LogLevel level)
        {
            logQueue.Log(new LogEntry(level, category, LogManager.FormatException(message, exception)));
        }

        public void Info(string message)
        {
            logQueue.Log(new LogEntry(category, message));
        }

        public void Warning(string message)
        {
            logQueue.Log(new LogEntry(LogLevel.Warning, category, message));
        }

        public void Error(string message)
        {
            logQueue.Log(new LogEntry(LogLevel.Error, category, message));
        }
        #endregion
    }
}
