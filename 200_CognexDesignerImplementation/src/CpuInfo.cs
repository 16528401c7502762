using System;
using System.Management;
using System.Runtime.CompilerServices;
using System.Threading;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// This class is used to query information about the installed CPU.
    ///
    /// In particular, this will find out if the CPU has Hyper Threading, and what the physical core count actually
    /// is.
    /// </summary>
    public static class CpuInfo
    {
        public static readonly ILogger Logger = LogManager.GetLogger(nameof(CpuInfo));

        private static bool _isHyperThreadingEnabled;
        private static int _physicalCoreCount;

        /// <summary>
        /// Is hyper threading on or off?
        /// </summary>
        public static bool IsHyperThreadingEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Zero marks the count as not yet read, so both properties query the processor on
                // first use; concurrent first calls may each run the query.
                if (_physicalCoreCount == 0)
                {
                    InternalInitialize();
                }

                return _isHyperThreadingEnabled;
            }
        }

        /// <summary>
        /// Gets the physical core count.
        /// </summary>
        public static int PhysicalCoreCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_physicalCoreCount == 0)
                {
                    InternalInitialize();
                }

                return _physicalCoreCount;
            }
        }

        /// <summary>
        /// Initial the WMI CPU query object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InternalInitialize()
        {
            // The loop adds to this local count, and a partial sum left by a failed query is
            // replaced by the fallback.
            var physicalCoreCount = 0;

            // Do the initialization
            try
            {
                // Create our query searcher.
                using (var managementObjectSearcher = new ManagementObjectSearcher("select * from Win32_Processor"))
                using (var managementObjects = managementObjectSearcher.Get())
                {
                    // Sum up the physical cores of every installed processor.
                    foreach (var managementObject in managementObjects)
                    {
                        var cores = managementObject["NumberOfCores"].ToString();
                        // Counts from all sockets are added, so two processors with 4 cores each give
                        // 8.
                        physicalCoreCount += int.Parse(cores);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.WarnException("Failure during startup, defaulting to Environment.ProcessorCount!", e);

                // Something went wrong, just use the standard method.
                physicalCoreCount = Environment.ProcessorCount;
            }

            // Determines whether or not we have hyperthreading.
            _isHyperThreadingEnabled = physicalCoreCount != Environment.ProcessorCount;
            Volatile.Write(ref _physicalCoreCount, physicalCoreCount);
        }
    }
}
