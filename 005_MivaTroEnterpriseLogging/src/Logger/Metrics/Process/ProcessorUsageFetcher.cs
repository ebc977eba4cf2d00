/*
 * Keeps one % Processor Time counter per process name, plus a background thread that reads every
 * counter again about once a second, so callers get a recent CPU share without waiting. The first
 * request for a name creates its counter, takes a reading after a one-second wait and starts the
 * thread if it has not run yet. Later requests return the last stored reading. Both maps are used
 * only under a lock on the counter map. Dispose stops the loop, disposes the counters and clears
 * the shared instance.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    internal class ProcessorUsageFetcher : IDisposable
    {
        private const string CategoryName = "Process";
        private const string CounterName = "% Processor Time";

        private static ProcessorUsageFetcher instance;
        /// <summary>
        /// Divides the per-core counter readings into a share of the whole machine.
        /// </summary>
        private static readonly int ProcessorCoreCount;
        /// <summary>
        /// Counters by process name. Also serves as the lock object for both maps.
        /// </summary>
        private readonly IDictionary<string, PerformanceCounter> counters;
        /// <summary>
        /// The latest percentage per process name, written by the update loop and by the first
        /// request for a name.
        /// </summary>
        private readonly IDictionary<string, float> lastRead;
        /// <summary>
        /// A background thread, so it does not keep the application alive. It is started at most
        /// once per fetcher instance.
        /// </summary>
        private readonly Thread thread;
        /// <summary>
        /// Volatile so the update loop sees Dispose's change without taking the lock.
        /// </summary>
        private volatile bool disposed;

        static ProcessorUsageFetcher()
        {
            ProcessorCoreCount = Environment.ProcessorCount;
        }

        private ProcessorUsageFetcher()
        {
            this.counters = new Dictionary<string, PerformanceCounter>();
            this.lastRead = new Dictionary<string, float>();
            this.thread = new Thread(this.UpdateCounters) { IsBackground = true, Name = "Processor Usage Fetcher" };
        }

        public static ProcessorUsageFetcher Instance
        {
            get
            {
                // Made on first use, and made again after Dispose clears it.
                return ProcessorUsageFetcher.instance ?? (ProcessorUsageFetcher.instance = new ProcessorUsageFetcher());
            }
        }

        /// <summary>
        /// Works under the same lock as the update loop, so no counter is disposed while the loop
        /// is reading it.
        /// </summary>
        public void Dispose()
        {
            lock (this.counters)
            {
                this.disposed = true;

                foreach (var counter in this.counters)
                    counter.Value.Dispose();

                this.counters.Clear();
                this.lastRead.Clear();
                // The next use of Instance then builds a fresh fetcher, with a new thread.
                ProcessorUsageFetcher.instance = null;
            }
        }

        /// <summary>
        /// The loop ends once disposed is set, at most about a second after Dispose.
        /// </summary>
        private void UpdateCounters()
        {
            while (!this.disposed)
            {
                lock (this.counters)
                {
                    // Loops over a copy, so the Remove in the catch does not change the collection
                    // being enumerated.
                    foreach (var pair in this.counters.ToDictionary(a => a.Key, a => a.Value))
                    {
                        try
                        {
                            // The counter counts per core. A process busy on two of four cores
                            // reads 200 and is stored as 50.
                            this.lastRead[pair.Key] = pair.Value.NextValue() / ProcessorUsageFetcher.ProcessorCoreCount;
                        }
                        catch
                        {
                            // A counter that fails, for example because its process has exited, is
                            // disposed and dropped. Its last reading stays in lastRead.
                            pair.Value.Dispose();
                            this.counters.Remove(pair.Key);
                        }
                    }
                }

                // Sleeps outside the lock, so requests can get in between passes.
                Thread.Sleep(1000);
            }
        }

        internal float GetNextValue(string processName)
        {
            if (this.disposed)
                throw new InvalidOperationException("Cannot request next value from a disposed fetcher.");

            // The lock is held through the one-second wait below. Other callers and the update
            // loop wait while a new name is primed.
            lock (this.counters)
            {
                float value;
                if (!this.counters.ContainsKey(processName))
                {
                    try
                    {
                        var counter = this.counters[processName] = new PerformanceCounter(ProcessorUsageFetcher.CategoryName, ProcessorUsageFetcher.CounterName, processName);
                        
                        // http://msdn.microsoft.com/en-us/library/windows/desktop/aa373083(v=vs.85).aspx - 
                        // The first time that we access any "rate of count" counter, the value returned will always be 0.
                        counter.NextValue();

                        // Gives the counter a second of interval, so the next read is a real rate.
                        Thread.Sleep(1000);
                        this.lastRead[processName] = counter.NextValue() / ProcessorUsageFetcher.ProcessorCoreCount;
                    }
                    catch
                    {
                        // A failure here returns 0 before the thread is started.
                        return 0f;
                    }

                    // Starts the update thread with the first counter that primes without error,
                    // and only while it has never run.
                    if ((this.thread.ThreadState & System.Threading.ThreadState.Unstarted) == System.Threading.ThreadState.Unstarted)
                        this.thread.Start();
                }

                // Usually the reading from the last update pass, so up to about a second old. It
                // is 0 if none is stored.
                return this.lastRead.TryGetValue(processName, out value) ? value : 0f;
            }
        }
    }
}
