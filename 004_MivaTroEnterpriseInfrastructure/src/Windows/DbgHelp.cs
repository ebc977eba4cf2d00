using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace MivaTro.Enterprise.Infrastructure.Windows
{
    /// <summary>
    /// Writes minidumps of other processes through DbgHelp.dll.
    /// </summary>
    public class DbgHelp
    {
        /* http://msdn.microsoft.com/en-us/library/windows/desktop/ms680519%28v=vs.85%29.aspx */
        [Flags]
        public enum MINIDUMP_TYPE : uint
        {
            MiniDumpNormal = 0x0000,
            MiniDumpWithDataSegs = 0x0001,
            MiniDumpWithFullMemory = 0x0002,
            MiniDumpWithHandleData = 0x0004,
            MiniDumpFilterMemory = 0x0008,
            MiniDumpScanMemory = 0x0010,
            MiniDumpWithUnloadedModules = 0x0020,
            MiniDumpWithIndirectlyReferencedMemory = 0x0040,
            MiniDumpFilterModulePaths = 0x0080,
            MiniDumpWithProcessThreadData = 0x0100,
            MiniDumpWithPrivateReadWriteMemory = 0x0200,
            MiniDumpWithoutOptionalData = 0x0400,
            MiniDumpWithFullMemoryInfo = 0x0800,
            MiniDumpWithThreadInfo = 0x1000,
            MiniDumpWithCodeSegs = 0x2000,
            MiniDumpWithoutAuxiliaryState = 0x4000,
            MiniDumpWithFullAuxiliaryState = 0x8000,
            MiniDumpWithPrivateWriteCopyMemory = 0x10000,
            MiniDumpIgnoreInaccessibleMemory = 0x20000,
            MiniDumpWithTokenInformation = 0x40000
        }

        /// <summary>
        /// SetLastError must stay set, or Marshal.GetLastWin32Error below reports a stale code.
        /// </summary>
        [DllImport("DbgHelp.dll", SetLastError = true)]
        public static extern bool MiniDumpWriteDump(IntPtr hProcess, int processId, IntPtr hFile, MINIDUMP_TYPE dumpType, IntPtr exceptionParameter, IntPtr userStreamParameter, IntPtr callbackParameter);

        /// <summary>
        /// Passes zero for the exception, user-stream and callback pointers, so the dump has no
        /// exception record and no extra streams.
        /// </summary>
        public static bool MiniDumpWriteDump(IntPtr hProcess, int processId, IntPtr hFile, MINIDUMP_TYPE dumpType = MINIDUMP_TYPE.MiniDumpNormal)
        {
            return MiniDumpWriteDump(hProcess, processId, hFile, dumpType, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        public static void CreateDump(int processId, string dumpFile, MINIDUMP_TYPE dumpType = MINIDUMP_TYPE.MiniDumpNormal)
        {
            CreateDump(Process.GetProcessById(processId), dumpFile, dumpType);
        }

        public static void CreateDump(string processName, string dumpFile, MINIDUMP_TYPE dumpType = MINIDUMP_TYPE.MiniDumpNormal)
        {
            // When several processes share the name, only the first one returned is dumped. When
            // none match, ApplicationException is thrown.
            var processes = Process.GetProcessesByName(processName);
            if (processes.Length > 0)
            {
                //generate dump file for first process
                CreateDump(processes[0], dumpFile, dumpType);
                return;
            }

            throw new ApplicationException(string.Format("process {0} was not found in list", processName));
        }

        public static void CreateDump(Process process, string dumpFile, MINIDUMP_TYPE dumpType = MINIDUMP_TYPE.MiniDumpNormal)
        {
            // FileMode.Create truncates any existing file. When the dump fails, the empty or
            // partial file is left on disk.
            using (var fs = File.Open(dumpFile, FileMode.Create, FileAccess.Write))
            {
                // The raw file handle is only valid inside the using block. The target process
                // handle needs query and memory-read access, or the call fails and Win32Exception
                // carries the code.
                if (!MiniDumpWriteDump(process.Handle, process.Id, fs.SafeFileHandle.DangerousGetHandle(), dumpType))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
        }
    }
}
