using System.Runtime.InteropServices;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// The machine's memory figures, read from the system (kernel32 GlobalMemoryStatusEx).
    /// </summary>
    public static class MemoryMonitor
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORYSTATUSEX
        {
            public uint Length;
            public uint MemoryLoad;
            public ulong TotalPhys;
            public ulong AvailPhys;
            public ulong TotalPageFile;
            public ulong AvailPageFile;
            public ulong TotalVirtual;
            public ulong AvailVirtual;
            public ulong AvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", EntryPoint = "GlobalMemoryStatusEx", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool NativeGlobalMemoryStatusEx(ref MEMORYSTATUSEX buffer);

        /// <summary>
        /// Fills the figures in place; the structure's length is set here, as the system asks.
        /// </summary>
        public static bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX buffer)
        {
            buffer.Length = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
            return NativeGlobalMemoryStatusEx(ref buffer);
        }

        /// <summary>
        /// The garbage collection generation that the memory in use (the managed heap of this
        /// process, in bytes) calls for: none (-1) below <paramref name="lowMemoryUseThreshold"/>,
        /// the youngest generation (0) from there up to <paramref name="highMemoryUseThreshold"/>,
        /// all generations at or above it. -1 when the thresholds are not known (0: the system gave
        /// no physical memory size).
        /// </summary>
        public static int GetSuggestedGCGen(long lowMemoryUseThreshold, long highMemoryUseThreshold)
        {
            if (highMemoryUseThreshold <= 0)
            {
                return -1;
            }

            long used = System.GC.GetTotalMemory(false);
            if (used >= highMemoryUseThreshold)
            {
                return System.GC.MaxGeneration;
            }

            return used >= lowMemoryUseThreshold ? 0 : -1;
        }

        /// <summary>
        /// Total physical memory in bytes (0 when the system does not give it).
        /// </summary>
        public static long PhysicalMemorySize
        {
            get
            {
                var status = new MEMORYSTATUSEX();
                try
                {
                    return GlobalMemoryStatusEx(ref status) ? (long)status.TotalPhys : 0;
                }
                catch (System.Exception e) when (e is System.DllNotFoundException || e is System.EntryPointNotFoundException)
                {
                    return 0;
                }
            }
        }
    }
}
