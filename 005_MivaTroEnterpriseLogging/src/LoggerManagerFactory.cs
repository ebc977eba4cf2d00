/*
 * Chooses the ILoggerManager behind LogManager. The ITech type tries a manager from a separate
 * assembly. Any other type, or a missing assembly, falls back to the file-based
 * Logger.LoggerManager.
 */
using System;
using System.IO;
using System.Reflection;

namespace MivaTro.Enterprise.Logging
{
    public static class LoggerManagerFactory
    {
        #region Internal Methods

        internal static ILoggerManager GetLogger(string appName, LoggerType loggerType)
        {
            switch (loggerType)
            {
                case LoggerType.ITech:
                    return GetITechLogger(appName);
                default:
                    return GetFileLogger(appName);
            }
        }
        #endregion

        #region Private Methods

        private static ILoggerManager GetITechLogger(string appName)
        {
            // No one may reference this assembly directly, so do late binding
            string itechLogAssembly = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "MivaTro.Enterprise.ITechLog.dll");
            if (File.Exists(itechLogAssembly))
            {
                var assembly = Assembly.LoadFile(itechLogAssembly);
                // Creates the type through its constructor that takes the application name. The as
                // cast yields null if the created object does not implement ILoggerManager.
                Object instance = Activator.CreateInstance(assembly.GetType("MivaTro.Enterprise.ITechLog.LoggerManager"), new object[] { appName });
                return instance as ILoggerManager;
            }

            // Reached only when the DLL is not present in the folder of this assembly.
            return GetFileLogger(appName);
        }

        private static ILoggerManager GetFileLogger(string appName)
        {            
            return new Logger.LoggerManager(appName);
        }

        #endregion
    }
}
