/*
 * Creates threads, BackgroundWorkers and pool work items that run with the UI culture captured
 * once when the class is first used, so work started later does not fall back to the system
 * culture. The Thread overloads without isBackground create background threads, which do not keep
 * the process alive. RunAsync only starts a task and applies no culture.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Globalization;

namespace MivaTro.Enterprise.Infrastructure.Threading
{
    public static class ThreadFactory
    {
        /// <summary>
        /// Read once, at type initialisation, from the thread that first touches the class. Later
        /// UI culture changes, including those made through AssemblyLocalization.Culture, are not
        /// picked up.
        /// </summary>
        private static readonly CultureInfo CurrentCulture = CultureInfo.CurrentUICulture;

        public static Thread Create(ThreadStart work, [Localizable(false)] String name)
        {
            return ThreadFactory.Create(work, name, true);
        }

        public static Thread Create(ThreadStart work, [Localizable(false)] String name, Boolean isBackground)
        {
            return new Thread(work) { IsBackground = isBackground, Name = name, CurrentUICulture = ThreadFactory.CurrentCulture };
        }

        public static Thread Create(ParameterizedThreadStart work, [Localizable(false)] String name)
        {
            return ThreadFactory.Create(work, name, true);
        }

        public static Thread Create(ParameterizedThreadStart work, [Localizable(false)] String name, Boolean isBackground)
        {
            return new Thread(work) { IsBackground = isBackground, Name = name, CurrentUICulture = ThreadFactory.CurrentCulture };
        }

        public static BackgroundWorker GetWorker(DoWorkEventHandler work)
        {
            var worker = new BackgroundWorker();
            // The culture is set inside DoWork because that handler runs on a pool thread, not on
            // the thread that calls RunWorkerAsync.
            worker.DoWork +=
                (s, a) =>
                {
                    Thread.CurrentThread.CurrentUICulture = CurrentCulture;
                    work(s, a);
                };

            return worker;
        }

        public static Boolean QueueUserWorkItem(WaitCallback callback)
        {
            return ThreadFactory.QueueUserWorkItem(callback, null);
        }

        public static Boolean QueueUserWorkItem(WaitCallback callback, Object state)
        {
            // The lambda ignores its argument and passes the captured state instead, which is the
            // same object handed to the pool.
            return ThreadPool.QueueUserWorkItem(
                x =>
                    {
                        Thread.CurrentThread.CurrentUICulture = CurrentCulture;
                        callback(state);
                    }, state);
        }

        public static void RunAsync(this Action action)
        {
            Task.Factory.StartNew(action);
        }

        public static void RunAsync<T>(this Action<T> action, T value)
        {
            Task.Factory.StartNew(() => action(value));
        }
    }
} 
