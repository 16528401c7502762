/*
 * Each execution samples run-time statistics about the current process, system memory and the .NET
 * garbage collector, and stores them in private snapshot fields. It then raises a change
 * notification for every output property. The public properties only read those snapshots, so
 * their values stay fixed between runs and always reflect the latest ExecuteSequence call. The
 * stored timestamp carries over from one run to the next, which is how the block reports the time
 * between consecutive executions.
 */
using System;
using System.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Sequences.Internal.Blocks.Runtime
{
    [Ignore]
    [Category("Runtime")]
    [Description("Provides run-time information about the current process.")]
    [DisplayName("Process Info")]
    public class ProcessInfoBlock : ConfigurableBlock
    {
        /// <summary>
        /// Snapshot of the current process's identity, CPU times and memory counters, copied out of
        /// a Process object so the values stay readable after that object is disposed.
        /// </summary>
        private struct ProcessStatus
        {
            public int Id;
            public string ProcessName;
            public string MachineName;
            /// <summary>
            /// The three processor-time fields hold TimeSpan values converted to milliseconds, not
            /// ticks.
            /// </summary>
            public double UserProcessorTime;
            public double PrivilegedProcessorTime;
            public double TotalProcessorTime;
            /// <summary>
            /// Memory fields hold the Process *64 counters, which are in bytes.
            /// </summary>
            public long NonpagedSystemMemorySize;
            public long PagedMemorySize;
            public long PagedSystemMemorySize;
            public long PrivateMemorySize;
            public long VirtualMemorySize;
            public long WorkingSet;
            public long PeakPagedMemorySize;
            public long PeakVirtualMemorySize;
            public long PeakWorkingSet;
        }

        /// <summary>
        /// Garbage collector snapshot; GcCollect is indexed by generation number and read at
        /// indices 0 to 2 by the Gen properties.
        /// </summary>
        private struct GarbageCollectionStatus
        {
            public long TotalMemory;
            public int[] GcCollect;
        }
        
        /// <summary>
        /// DateTime ticks of the last execution; zero means the block has not run yet, which is
        /// what makes the first ElapsedTicks zero.
        /// </summary>
        private long mTimeStamp;
        private long mElapsedTicks;
        private ProcessStatus mProcess;
        private GarbageCollectionStatus mGC;
        /// <summary>
        /// Filled by reference through MemoryMonitor.GlobalMemoryStatusEx on each run.
        /// </summary>
        private MemoryMonitor.MEMORYSTATUSEX mMemoryStatus;

        [Description("Gets the date and time of the last execution in ticks.")]
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Output)]
        [Category("Common")]
        [DisplayName("TimeStamp")]
        public long TimeStamp => mTimeStamp;

        /// <summary>
        /// Ticks are 100-nanosecond units, so 10,000,000 ticks is one second between runs.
        /// </summary>
        [Description("Gets the elapsed time since the last execution in ticks.")]
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Output)]
        [Category("Common")]
        [DisplayName("ElapsedTicks")]
        public long ElapsedTicks => mElapsedTicks;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Output)]
        [Category("Process")]
        [DisplayName("Process.Id")]
        public int Id => mProcess.Id;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Output)]
        [Category("Process")]
        [DisplayName("Process.ProcessName")]
        public string ProcessName => mProcess.ProcessName;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Output)]
        [Category("Process")]
        [DisplayName("Process.MachineName")]
        public string MachineName => mProcess.MachineName;

        /// <summary>
        /// The processor-time outputs are in milliseconds, as converted in ExecuteSequence.
        /// </summary>
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.UserProcessorTime")]
        public double UserProcessorTime => mProcess.UserProcessorTime;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.PrivilegedProcessorTime")]
        public double PrivilegedProcessorTime => mProcess.PrivilegedProcessorTime;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.TotalProcessorTime")]
        public double TotalProcessorTime => mProcess.TotalProcessorTime;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.NonpagedSystemMemorySize")]
        public long NonpagedSystemMemorySize => mProcess.NonpagedSystemMemorySize;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.PagedMemorySize")]
        public long PagedMemorySize => mProcess.PagedMemorySize;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.PagedSystemMemorySize")]
        public long PagedSystemMemorySize => mProcess.PagedSystemMemorySize;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.PrivateMemorySize")]
        public long PrivateMemorySize => mProcess.PrivateMemorySize;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.VirtualMemorySize")]
        public long VirtualMemorySize => mProcess.VirtualMemorySize;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.WorkingSet")]
        public long WorkingSet => mProcess.WorkingSet;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.PeakPagedMemorySize")]
        public long PeakPagedMemorySize => mProcess.PeakPagedMemorySize;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.PeakVirtualMemorySize")]
        public long PeakVirtualMemorySize => mProcess.PeakVirtualMemorySize;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("Process")]
        [DisplayName("Process.PeakWorkingSet")]
        public long PeakWorkingSet => mProcess.PeakWorkingSet;

        /// <summary>
        /// The memory status outputs pass through whatever MemoryMonitor.GlobalMemoryStatusEx wrote
        /// into mMemoryStatus on the last run.
        /// </summary>
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Output)]
        [Category("MemoryStatus")]
        [DisplayName("MemoryStatus.MemoryLoad")]
        public uint MemoryLoad => mMemoryStatus.MemoryLoad;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("MemoryStatus")]
        [DisplayName("MemoryStatus.TotalPhys")]
        public ulong TotalPhys => mMemoryStatus.TotalPhys;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("MemoryStatus")]
        [DisplayName("MemoryStatus.AvailPhys")]
        public ulong AvailPhys => mMemoryStatus.AvailPhys;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("MemoryStatus")]
        [DisplayName("MemoryStatus.TotalPageFile")]
        public ulong TotalPageFile => mMemoryStatus.TotalPageFile;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("MemoryStatus")]
        [DisplayName("MemoryStatus.AvailPageFile")]
        public ulong AvailPageFile => mMemoryStatus.AvailPageFile;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("MemoryStatus")]
        [DisplayName("MemoryStatus.TotalVirtual")]
        public ulong TotalVirtual => mMemoryStatus.TotalVirtual;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("MemoryStatus")]
        [DisplayName("MemoryStatus.AvailVirtual")]
        public ulong AvailVirtual => mMemoryStatus.AvailVirtual;

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("MemoryStatus")]
        [DisplayName("MemoryStatus.AvailExtendedVirtual")]
        public ulong AvailExtendedVirtual => mMemoryStatus.AvailExtendedVirtual;

        /// <summary>
        /// Value of GC.GetTotalMemory taken without forcing a collection, so it can include garbage
        /// not yet reclaimed.
        /// </summary>
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Output)]
        [Category("GC")]
        [DisplayName("GC.TotalMemory")]
        public long TotalMemory => mGC.TotalMemory;

        /// <summary>
        /// Counts collections whose highest generation was 0, as derived in ExecuteSequence, rather
        /// than the raw GC.CollectionCount(0).
        /// </summary>
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("GC")]
        [DisplayName("GC.Gen 0 collect")]
        public int Gen0Collect => mGC.GcCollect[0];
        
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("GC")]
        [DisplayName("GC.Gen 1 collect")]
        public int Gen1Collect => mGC.GcCollect[1];

        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Editable)]
        [Category("GC")]
        [DisplayName("GC.Gen 2 collect")]
        public int Gen2Collect => mGC.GcCollect[2];
        
        /// <summary>
        /// Gathers the timing values first, then the system memory status, process counters and GC
        /// counters. Only after all of them are stored does it raise the change notifications, so a
        /// listener reading any property sees values from the same run.
        /// </summary>
        protected override void ExecuteSequence()
        {
            // Local wall-clock time is used, so TimeStamp is in local time ticks.
            var now = DateTime.Now;
            
            var tick = now.Ticks;
            // With a previous timestamp of 1,000,000 and a current tick of 1,500,000, ElapsedTicks
            // becomes 500,000. On the first run mTimeStamp is still zero, so the result is 0
            // rather than the full tick count since year one.
            mElapsedTicks = (mTimeStamp != 0) ? tick - mTimeStamp : 0;
            // The timestamp is updated only after the difference is taken; swapping these two
            // lines would always give zero.
            mTimeStamp = tick;

            MemoryMonitor.GlobalMemoryStatusEx(ref mMemoryStatus);

            // The Process object is disposed at the end of the block, so every counter needed
            // later is copied into mProcess inside it.
            using (var process = Process.GetCurrentProcess())
            {
                mProcess.Id = process.Id;
                mProcess.ProcessName = process.ProcessName;
                mProcess.MachineName = process.MachineName;
                mProcess.UserProcessorTime = process.UserProcessorTime.TotalMilliseconds;
                mProcess.PrivilegedProcessorTime = process.PrivilegedProcessorTime.TotalMilliseconds;
                mProcess.TotalProcessorTime = process.TotalProcessorTime.TotalMilliseconds;
                mProcess.NonpagedSystemMemorySize = process.NonpagedSystemMemorySize64;
                mProcess.PagedMemorySize = process.PagedMemorySize64;
                mProcess.PagedSystemMemorySize = process.PagedSystemMemorySize64;
                mProcess.PrivateMemorySize = process.PrivateMemorySize64;
                mProcess.VirtualMemorySize = process.VirtualMemorySize64;
                mProcess.WorkingSet = process.WorkingSet64;
                mProcess.PeakPagedMemorySize = process.PeakPagedMemorySize64;
                mProcess.PeakVirtualMemorySize = process.PeakVirtualMemorySize64;
                mProcess.PeakWorkingSet = process.PeakWorkingSet64;
            }

            // Passing false returns the current estimate without waiting for a collection, so
            // sampling does not disturb the process being measured.
            mGC.TotalMemory = GC.GetTotalMemory(false);
            for (var i = 0; i < mGC.GcCollect.Length; i++)
            {
                // GC.CollectionCount(n) also counts every collection of a higher generation,
                // because collecting generation n collects all lower ones. Subtracting the next
                // generation's count leaves the collections that stopped at generation i. For
                // example, counts of 10, 4 and 1 for generations 0, 1 and 2 give 6 for generation
                // 0 and 3 for generation 1.
                mGC.GcCollect[i] = GC.CollectionCount(i) - GC.CollectionCount(i + 1);
            }
 
            // These names must match the DisplayName attributes, such as "Process.Id", not the C#
            // member names such as Id. A property added above needs its display name added here
            // too, or listeners will not be told it changed.
            var properties = new[]
            {
                "TimeStamp",
                "ElapsedTicks",
                "Process.Id",
                "Process.ProcessName",
                "Process.MachineName",
                "Process.UserProcessorTime",
                "Process.PrivilegedProcessorTime",
                "Process.TotalProcessorTime",
                "Process.NonpagedSystemMemorySize",
                "Process.PagedMemorySize",
                "Process.PagedSystemMemorySize",
                "Process.PrivateMemorySize",
                "Process.VirtualMemorySize",
                "Process.WorkingSet",
                "Process.PeakPagedMemorySize",
                "Process.PeakVirtualMemorySize",
                "Process.PeakWorkingSet",
                "MemoryStatus.MemoryLoad",
                "MemoryStatus.TotalPhys",
                "MemoryStatus.AvailPhys",
                "MemoryStatus.TotalPageFile",
                "MemoryStatus.AvailPageFile",
                "MemoryStatus.TotalVirtual",
                "MemoryStatus.AvailVirtual",
                "MemoryStatus.AvailExtendedVirtual",
                "GC.TotalMemory",
                "GC.Gen 0 collect",
                "GC.Gen 1 collect",
                "GC.Gen 2 collect"
            };
            
            // Notifications are raised one at a time in list order after every snapshot is
            // complete.
            foreach (var property in properties)
            {
                OnPropertyChanged(property);
            }
        }
    }
}
