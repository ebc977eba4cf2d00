/*
 * Looks up a process by name, by id or as the current one. The name and id lookups turn any
 * exception into null, and a name with no match also gives null.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Process
{
    using System.Diagnostics;
    using System.Linq;

    internal static class ProcessFetcher
    {
        internal static Process GetProcess(string name)
        {
            try
            {
                var processes = Process.GetProcessesByName(name);
                // Several processes can share a name. Only the first one the system lists is
                // returned.
                return processes.Length > 0 ? processes.First() : null;
            }
            catch
            {
                return null;
            }
        }

        internal static Process GetProcess(int id)
        {
            try
            {
                // An id with no running process throws here, and the caller gets null instead.
                return Process.GetProcessById(id);
            }
            catch
            {
                return null;
            }
        }

        internal static Process GetProcess()
        {
            return Process.GetCurrentProcess();
        }
    }
}
