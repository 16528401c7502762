using System.Runtime.CompilerServices;
using NLog;

namespace Cognex.Designer.Core.Internal.Process
{
    /// <summary>
    /// Profiler for single part of code which detects time this part is executed and total amount of times it is used.
    /// </summary>
    public class SingleProfiler
    {
        private readonly Stopwatch stopWatch;
        private readonly string name;

        private int executionCount;
        private bool isInsideProfiledCode;
        private double totalTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleProfiler"/> class
        /// with the specified name and default construct.
        /// </summary>
        /// <param name="name">Name of the new single profiler.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SingleProfiler( string name )
        {
            this.name = name;
            this.stopWatch = new Stopwatch();
        }

        /// <summary>
        /// Gets the count of the profile executions.
        /// </summary>
        /// <value>Integer value describing the count of profile executions.</value>
        public int ExecutionCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return executionCount; }
        }

        /// <summary>
        /// Gets a number of seconds the profile was running.
        /// </summary>
        /// <value>Rational value describing the number of seconds of profiling.</value>
        public double TotalTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return totalTime; }
        }

        /// <summary>
        /// Start profiling into internal stop watch.<para />
        /// NOTE: Use in pair with <see cref="Stop"/>. Multiple starts and stops are not supported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            // Only the start point is moved. Calling Start again before Stop restarts the
            // interval, so the earlier part is not counted.
            this.stopWatch.Reset();
            this.isInsideProfiledCode = true;
        }

        /// <summary>
        /// Stop profiling and output the profiled results immediately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
            // A Stop without a preceding Start, or a second Stop, returns here and leaves the
            // count and total unchanged.
            if ( !this.isInsideProfiledCode )
            {
                return;
            }

            // ElapsedSeconds is measured from the Reset made in Start, so each Start/Stop pair
            // adds one interval. For example, intervals of 0.5 s and 1.25 s give 2x, total =
            // 1.750s.
            this.totalTime += this.stopWatch.ElapsedSeconds;
            this.executionCount++;

            // The message is built only when trace output is on. The totals are updated
            // regardless, so GetTotalTime works without logging.
            if ( logger.IsTraceEnabled )
            {
                // The total is printed with three decimals, that is, to the millisecond, although
                // the stopwatch resolves 0.1 ms.
                logger.Trace( "Profile [{0}]: {1}x, total = {2:f3}s", this.name, this.executionCount, this.totalTime );
            }

            // The flag is cleared last, so a later Stop is ignored until Start is called again.
            this.isInsideProfiledCode = false;
        }

        /// <summary>
        /// Internal logger
        /// </summary>
        private static readonly Logger logger = SystemLog.GetCurrentClassLogger();
    }
}
