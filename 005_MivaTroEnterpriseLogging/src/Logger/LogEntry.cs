/*
 * Defines the record that carries one log line from the loggers, through the queue, to the file
 * writer. Each constructor stamps the local time when the entry is built, on the caller's thread.
 * The written time is therefore when Log was called, not when the background writer reached the
 * entry.
 */
using System;

namespace MivaTro.Enterprise.Logging.Logger
{
    public struct LogEntry
    {
        public string Category;
        public LogLevel Level;
        public string Message;
        public bool SkipMetrics;
        public DateTime Time;

        public static string DefaultCategory { get; set; }

        /// <summary>
        /// Runs once before the type is first used. DefaultCategory is read when an entry is built,
        /// so changing it later affects only entries built afterward.
        /// </summary>
        static LogEntry()
        {
            DefaultCategory = "     ";
        }

        public LogEntry(string message)
        {
            Time = DateTime.Now;
            Level = LogLevel.Info;
            Category = DefaultCategory;
            Message = message;
            SkipMetrics = false;
        }

        public LogEntry(string category, string message)
        {
            Time = DateTime.Now;
            Level = LogLevel.Info;
            Category = category;
            Message = message;
            SkipMetrics = false;
        }

        public LogEntry(LogLevel level, string message)
        {
            Time = DateTime.Now;
            Level = level;
            Category = DefaultCategory;
            Message = message;
            SkipMetrics = false;
        }

        public LogEntry(LogLevel level, string category, string message)
        {
            Time = DateTime.Now;
            Level = level;
            Category = category;
            Message = message;
            SkipMetrics = false;
        }

        /// <summary>
        /// This is the only constructor that can set SkipMetrics; the others leave it false.
        /// </summary>
        public LogEntry(LogLevel level, string category, string message, bool skipMetrics)
        {
            Time = DateTime.Now;
            Level = level;
            Category = category;
            Message = message;
            SkipMetrics = skipMetrics;
        }
    }
}
