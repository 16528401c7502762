/*
 * Builds two child counters from one name and help text: an average timer named "<name> ms" and a
 * busy-time timer named "<name> %". Update hands the same start tick to both, so one timed
 * operation feeds both readings. Time and Percent read each child's next sampled value.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Cognex.Telvaren.Diagnostics
{
    [CoverageExclude]
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TelvarenPerformanceCounterTimePlusPercent : TelvarenPerformanceCounterComposite
    {
        private readonly TelvarenPerformanceAverageTimer32 _averageTimer32;
        private readonly TelvarenPerformanceCounterTimer _timer;

        public TelvarenPerformanceCounterTimePlusPercent(string counterName, string counterHelp)
        {
            _averageTimer32 = new TelvarenPerformanceAverageTimer32(counterName + " ms", "The average " + counterHelp + " time in ms.");
            _timer = new TelvarenPerformanceCounterTimer(counterName + " %", "The " + counterHelp + " time as a percentage of the sampling interval.");
        }

        public float Time()
        {
            return _averageTimer32.NextValue();
        }

        public float Percent()
        {
            return _timer.NextValue();
        }

        protected internal override void Update(long startTicks)
        {
            // This flag belongs to the composite; each child also checks its own before touching
            // its counter.
            if (Initialized)
            {
                try
                {
                    // Each child reads GetTicks itself, so the two end ticks can differ slightly.
                    _averageTimer32.Update(startTicks);
                    _timer.Update(startTicks);
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }
            }
        }
    }
}
