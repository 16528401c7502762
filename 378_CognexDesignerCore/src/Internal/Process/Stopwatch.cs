using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Cognex.Designer.Core.Internal.Process
{

    /// <summary>
    /// Simple stopwatch for time measurement operations, which uses WIN32 directly.<para />
    /// Provides functions to measure a single period of time after calling the <see cref="Reset"/>.
    /// The period is relative to previously called <see cref="Reset"/> and it can be obtained using
    /// properties like <see cref="ElapsedMilliseconds"/> or <see cref="ElapsedSeconds"/>.
    /// </summary>
    public sealed class Stopwatch
    {
        #region Win32 imports

        /// <summary>
        /// QueryPerformanceCounter and QueryPerformanceFrequency are Win32 calls in kernel32.dll
        /// that write their result through the ref argument and return nonzero on success.
        /// Measuring therefore only works on Windows.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceCounter", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int QueryPerformanceCounter( ref long x );

        /// <summary>
        /// Import from the Win32 DLL.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceFrequency", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int QueryPerformanceFrequency( ref long x );

        #endregion Win32 imports

        /// <summary>
        /// Creates a new instance of the <see cref="Stopwatch"/> using default construct.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stopwatch()
        {
            // The frequency is read once per instance and reused for every conversion. It must be
            // set before the first elapsed-time query, because it is the divisor.
            this.PerformanceFrequency = GetPerformanceFrequency();
            // The constructor starts measuring at once, so reading elapsed time without calling
            // Reset counts from construction.
            this.Reset();
        }

        /// <summary>
        /// Relative measured period in miliseconds.
        /// </summary>
        public double ElapsedMilliseconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.ElapsedTicks / 10d; }
        }

        /// <summary>
        /// Relative measured period in seconds.
        /// </summary>
        public double ElapsedSeconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.ElapsedTicks / 10000d; }
        }

        /// <summary>
        /// Relative measured period in 0.1 ms.
        /// </summary>
        public long Ticks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.ElapsedTicks; }
        }

        /// <summary>
        /// Resets the internal counter and restarts the time measurement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            // The current counter reading becomes the zero point for all later elapsed-time
            // queries. Each query reads the counter again, so it reports time up to that query.
            this.BeginCounter = PerformanceCounter;
        }

        #region Properties

        private long BeginCounter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.beginCounter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.beginCounter = value; }
        }

        private long beginCounter;

        private long PerformanceFrequency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return performanceFrequency; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { performanceFrequency = value; }
        }

        private long performanceFrequency;

        #endregion Properties

        /// <summary>
        /// Retrieves the elapsed time from the internal counter (= current - begin counter) in ticks.
        /// </summary>
        /// <returns>Time elapsed from the internal counter, in ticks.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long GetElapsedTicks()
        {
            // Counter ticks are converted to units of 0.1 ms by dividing by the counter frequency
            // and multiplying by 10000. For example, a difference of 25,000,000 at 10,000,000 Hz
            // gives 2.5 s, which is 25000 units. The cast truncates, so anything below 0.1 ms is
            // dropped.
            return (long)( ( PerformanceCounter - this.BeginCounter )
                        / (double)PerformanceFrequency * 10000d );
        }

        /// <summary>
        /// Internal computation of the time difference.
        /// </summary>
        private long ElapsedTicks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.GetElapsedTicks(); }
        }

        /// <summary>
        /// Current value of the hardware performance counter.
        /// </summary>
        /// <returns>Current value of the hardware performance counter.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long GetPerformanceCounter()
        {
            long x = 0;
            // A zero return means the counter could not be read. Throwing here stops a zero
            // reading from being used as a time.
            if ( QueryPerformanceCounter( ref x ) == 0 )
                throw new NotSupportedException( "High-resolution performance counter is not supported." );
            return x;
        }

        /// <summary>
        /// Current value of the hardware performance counter.
        /// </summary>
        private static long PerformanceCounter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPerformanceCounter(); }
        }

        /// <summary>
        /// Performance frequency of the current device.
        /// </summary>
        /// <returns>Performance frequency of the current device.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long GetPerformanceFrequency()
        {
            long x = 0;
            // A zero return is turned into an exception, so the frequency used as a divisor is
            // never a zero left by a failed query.
            if ( QueryPerformanceFrequency( ref x ) == 0 )
                throw new NotSupportedException( "High-resolution performance counter is not supported." );
            return x;
        }
    }
}
