/*
 * Reads the machine's physical memory in megabytes. The total comes from the WMI class
 * Win32_ComputerSystem, the free amount from the Memory performance counter, and used is their
 * difference. Every property read runs a new query, and a failed query yields 0. One shared
 * instance is created on the first use of Instance.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Machine
{
    using System;
    using System.Diagnostics;
    using System.Management;

    internal class MachineMemoryFetcher
    {
        /// <summary>
        /// Bytes per megabyte, used to scale the WMI total, which is in bytes. The counter already
        /// reports megabytes.
        /// </summary>
        private const float MemoryFactor = 1024 * 1024;
        private const string CategoryName = "Memory";
        private const string CounterName = "Available MBytes";
        private const string ManagementClass = "Win32_ComputerSystem";
        private const string PropertyName = "TotalPhysicalMemory";

        private static MachineMemoryFetcher instance;

        internal static MachineMemoryFetcher Instance
        {
            get
            {
                return MachineMemoryFetcher.instance ?? (MachineMemoryFetcher.instance = new MachineMemoryFetcher());
            }
        }

        /// <summary>
        /// Opens a fresh counter on each read and disposes it afterwards. Any exception, for
        /// example a missing counter category, gives 0.
        /// </summary>
        internal float Available
        {
            get
            {
                try
                {
                    using (var counter = new PerformanceCounter(MachineMemoryFetcher.CategoryName, MachineMemoryFetcher.CounterName))
                    {
                        return counter.NextValue();
                    }
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Takes the first instance WMI returns and converts its byte count, so 8589934592 bytes
        /// gives 8192. If the query fails, or returns no instance, the result is 0.
        /// </summary>
        internal float Total
        {
            get
            {
                try
                {
                    using (var managementClass = new System.Management.ManagementClass(MachineMemoryFetcher.ManagementClass))
                    {
                        foreach (ManagementObject item in managementClass.GetInstances())
                            return (float)Convert.ToDouble(item.Properties[MachineMemoryFetcher.PropertyName].Value) / MachineMemoryFetcher.MemoryFactor;
                    }
                }
                catch
                { }

                return 0f;
            }
        }

        internal float Used
        {
            get
            {
                float total = this.Total;
                // A total of 0 marks a failed WMI query, so used is reported as 0 rather than as a
                // negative value. Otherwise, for example, a total of 8192 and 3072 available give
                // 5120. Total and Available are read separately, so they come from two different
                // moments.
                return total.Equals(0) ? 0 : (total - this.Available);
            }
        }
    }
}
