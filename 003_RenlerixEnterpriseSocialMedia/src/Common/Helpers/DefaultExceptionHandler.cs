using System;
using System.Threading;
using System.Windows.Forms;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Common.Helpers
{
    /// <summary>
    /// Logs and reports exceptions that no code caught, on the UI thread and on any other thread.
    /// Must be registered before the first window is created.
    /// </summary>
    public static class DefaultExceptionHandler
    {
        public static void RegisterExceptionHandlers()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += OnThreadException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Report(e.Exception);
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Report(e.ExceptionObject as Exception);
        }

        private static void Report(Exception exception)
        {
            LogManager.Log("DefaultExceptionHandler", "Unhandled exception", exception, LogLevel.Error);
            MessageBox.Show(exception == null ? "Unknown error" : exception.Message, AssemblyInformation.AssemblyName,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
