/*
 * Decides at startup whether this process should go on running when other processes share its
 * assembly name. If it finds another, it asks the user and either kills the others or tells the
 * caller to stop. Any exception during the check, listing or killing gives false, so startup is
 * abandoned rather than continued.
 */
#region Using Directives

using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;

#endregion

namespace Renlerix.Enterprise.SocialMedia
{
    internal static class InstanceChecker
    {
        #region Public Methods

        public static bool ShouldRun()
        {
            try
            {
                // The current process matches its own name, so one result means it is alone.
                Process[] processes = Process.GetProcessesByName(AssemblyInformation.AssemblyName);

                if (processes.Length > 1)
                {
                    DialogResult result = MessageBoxFactory.Show("An instance of SHOUT Metrics is currently running. Would you like to terminate the current instance and start a new one?", "Renlerix SHOUT Metrics", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        int currentProcessId = Process.GetCurrentProcess().Id;
                        // The current process is excluded by id so only the other instances are
                        // killed.
                        Process[] procs = processes.Where(x => x.Id != currentProcessId).ToArray();

                        foreach (Process process in procs)
                        {
                            process.Kill();
                        }

                        return true;
                    }
                        return false;
                    }

                return true;
            }
            catch
            {
                // A failed kill or process query lands here, and the new instance then does not
                // start.
                return false;
            }
        }

        #endregion
    }
}
