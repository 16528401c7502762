using System.Runtime.InteropServices;

namespace Cognex.Telvaren.NativeMethods
{
    /// <summary>
    /// Native method wrappers for the Windows High-Resolution Timer.
    /// </summary>
    public class PerformanceCounter
    {
        /// <summary>
        /// Both timer imports bind to this module by name.
        /// </summary>
        private const string DllName = "Kernel32.dll";
        
        /// <summary>
        /// Retrieves the current value of the high-resolution performance counter, which
        /// is a high resolution (&lt;1μs) time stamp that can be used for time-interval
        /// measurements, for example.
        /// </summary>
        /// <param name="lpPerformanceCount">A pointer to a variable that
        /// receives the current performance-counter value, in counts. If the installed
        /// hardware does not support a high-resolution performance counter, this parameter
        /// can be zero.</param>
        /// <returns>
        /// If the installed hardware supports a high-resolution performance
        /// counter, the return value is nonzero and the parameter points to a variable that receives
        /// the current performance-counter value.
        /// </returns>
        [DllImport(DllName, CharSet = CharSet.Auto)]
        public static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        /// <summary>
        /// Retrieves the frequency of the high-resolution performance counter, if one exists. The frequency
        /// cannot change while the system is running.
        /// </summary>
        /// <param name="lpPerformanceFrequency">A pointer to a variable that receives the frequency of the counter,
        /// in counts per second.
        /// If the installed hardware does not support a high-resolution performance counter, this parameter can be zero.</param>
        /// <returns>
        /// If the installed hardware supports a high-resolution performance
        /// counter, the return value is true and the parameter points to a variable that receives
        /// the current performance-counter value. Otherwise, the return value is false.
        /// </returns>
        [DllImport(DllName, CharSet = CharSet.Auto)]
        public static extern bool QueryPerformanceFrequency(out long lpPerformanceFrequency);
    }
}
