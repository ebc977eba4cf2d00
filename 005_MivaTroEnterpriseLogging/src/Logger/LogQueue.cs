/*
 * Hands values from any calling thread to one background writer thread. Producers enqueue under a
 * lock and pulse. The writer waits while the queue is empty, then drains everything in one batch.
 * For each batch it opens the log file, writes every entry through LoggerManager and closes the
 * file, so the file is held open only while a batch is written.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace MivaTro.Enterprise.Logging.Logger
{
    public class LogQueue
    {
        private readonly LoggerManager loggerManager;
        private readonly Queue<object> queue;
        private readonly object queueLock;
        private readonly Thread thread;
        private bool running;

        internal LogQueue(LoggerManager loggerManager)
        {
            this.loggerManager = loggerManager;
            queue = new Queue<object>();
            queueLock = new object();
            // The thread is a background thread, so it does not keep the process alive at exit.
            // Lowest priority keeps file writing behind the application's own work.
            thread = new Thread(PlayThread) { IsBackground = true, Name = "Log Queue", Priority = ThreadPriority.Lowest };
            running = true;
            thread.Start();
        }

        private void PlayThread()
        {
            object[] jobs = new object[0];

            while (running)
            {
                lock (queueLock)
                {
                    if (queue.Count == 0)
                        Monitor.Wait(queueLock);

                    // Copying and clearing under the lock lets the file work below run without
                    // blocking callers of Log.
                    jobs = queue.ToArray();
                    queue.Clear();
                }

                loggerManager.OpenLogFile();

                foreach (object entry in jobs)
                {
                    LogEntry logEntry;

                    if (entry is LogEntry)
                    {
                        logEntry = (LogEntry) entry;
                    }
                    else
                    {
                        // Anything queued that is not a LogEntry becomes an Info entry in category
                        // "Default" with SkipMetrics set. Convert.ToString turns a null value into
                        // an empty string.
                        logEntry.Time = DateTime.Now;
                        logEntry.Level = LogLevel.Info;
                        logEntry.Category = "Default";
                        logEntry.Message = Convert.ToString(entry);
                        logEntry.SkipMetrics = true;
                    }

                    loggerManager.WriteEntry(logEntry);
                }

                loggerManager.CloseLogFile();
            }
        }

        public void StopThread()
        {
            running = false;
        }

        public void Log(object value)
        {
            LogInner(value);
        }

        private void LogInner(object value)
        {
            // While logging is disabled, the value is dropped here and never reaches the writer.
            if (!loggerManager.Enabled)
                return;

            lock (queueLock)
            {
                queue.Enqueue(value);
                Monitor.Pulse(queueLock);
            }
        }

        public void Log(LogEntry entry)
        {
            LogInner(entry);
        }
    }
}
