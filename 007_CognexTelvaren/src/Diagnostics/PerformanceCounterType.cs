using System.Runtime.InteropServices;


// T:PerformanceCounterType  - Same as .Net PerformanceCounterType.
namespace Cognex.Telvaren.Diagnostics {
    /// <summary>
    /// The type of a performance counter.
    /// </summary>
    [ComVisible(false)]
    public enum PerformanceCounterType {
        /// <summary>An instantaneous counter that shows the most recently observed value. Used, for example, to maintain a simple count of a very large number of items or operations. It is the same as Windows NT performance counter PERF_COUNTER_RAWCOUNT. Counter values are represented internally as 32-bit integers.</summary>
        NumberOfItems32 = 0x10000,
        /// <summary>An average counter that shows how many items are processed, on average, during an operation. Counters of this type display a ratio of the items processed to the number of operations completed. The ratio is calculated by comparing the number of items processed during the last interval to the number of operations completed during the last interval. It is the same as the Windows NT performance counter PERF_AVERAGE_BULK. Counter values are represented internally as 64-bit integers.</summary>
        CounterTimer = 0x20410500,
        /// <summary>An average counter that shows the rate of operations completed. Uses a high-resolution performance counter for calculating time. Divides the number of operations in one interval by the elapsed time. It is the same as Windows NT performance counter PERF_AVERAGE_TIMER. Counter values are represented internally as 32-bit integers.</summary>
        RateOfCountsPerSecond32 = 0x10410400,
        /// <summary>An average counter that measures the time it takes, on average, to complete a process or operation. Counters of this type display a ratio of the total elapsed time of the sample interval to the number of processes or operations completed during that time. The PerformanceCounterType.AverageTimer32 counter type measures time in ticks of the system clock. The AverageCount property contains the number of processes or operations completed. It is the same as Windows NT performance counter PERF_AVERAGE_TIMER. Counter values are represented internally as 32-bit integers.</summary>
        AverageTimer32 = 0x30020400,
        /// <summary>The base value used in computing counters of type PerformanceCounterType.AverageTimer32, PerformanceCounterType.AverageCount64, and PerformanceCounterType.SampleFraction. It is the same as the Windows NT performance counter PERF_AVERAGE_BASE. This member is a marker to denote the base counter for an average counter type. Formerly, this member was defined as AverageBase, which has the same meaning as CounterTimerInverse. Use this member to ensure compatibility with the System.Diagnostics classes for .NET Framework versions earlier than the .NET Framework compact version 2.0.</summary>
        AverageBase = 0x40030402,

        /// <summary>Can't determine counter type. N/A on CF2.0.</summary>
        CpuUsage = -1,

    }
}
