using System.ComponentModel;
using System.Runtime.InteropServices;


namespace Cognex.Telvaren.Diagnostics
{
    /// <summary>
    /// Custom performance counter that is updated to track: 
    ///     Total time spent doing work
    ///     Percentage of time that the operation was in progress
    ///     Rate of operations per second
    ///     Count of the number of operations 
    /// </summary>
    [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
    [global::CoverageExclude]
    [ComVisible(false)]
    public class TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount : TelvarenPerformanceCounterTimePlusPercent
    {
        public TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(string counterName,
                                                 string counterHelp)
            : base(counterName, counterHelp)
        {
        }

        /// <summary>
        /// Always returns zero; no rate is tracked here.
        /// </summary>
        public float Rate() { return 0; }

        /// <summary>
        /// Always returns zero; no operation count is kept.
        /// </summary>
        public float Count() { return 0; }

        /// <summary>
        /// Override with an empty body, so a call records nothing and the base class's Update is
        /// not run through this type.
        /// </summary>
        protected internal override void Update(long startTicks)
        {      
        }
    }
}
