/*
 * Adds two counters to the time and percent pair: a total named "<name> Count" and a per-second
 * rate named "<name> Rate". Each Update times the operation through the base class, then raises
 * both by one, so every Update counts as exactly one operation. Rate and Count return the
 * children's next sampled values.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Cognex.Telvaren.Diagnostics
{
   [EditorBrowsable(EditorBrowsableState.Never)]
   [CoverageExclude]
   [ComVisible(false)]
   public class TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount : TelvarenPerformanceCounterTimePlusPercent
    {
        private readonly TelvarenPerformanceNumberOfItems32 _numberOfItems32;
        private readonly TelvarenPerformanceRateOfCountsPerSecond32 _rateOfCountsPerSecond32;

        public TelvarenPerformanceCounterTimePlusPercentPlusRatePlusCount(string counterName, string counterHelp) :
            base(counterName, counterHelp)
        {
            _numberOfItems32 = new TelvarenPerformanceNumberOfItems32(counterName + " Count", "The total " + counterHelp + " count.");
            _rateOfCountsPerSecond32 = new TelvarenPerformanceRateOfCountsPerSecond32(counterName + " Rate", "The average " + counterHelp + " rate per second.");
        }

        public float Rate()
        {
            return _rateOfCountsPerSecond32.NextValue();
        }

        public float Count()
        {
            return _numberOfItems32.NextValue();
        }

        protected internal override void Update(long startTicks)
        {
            if (Initialized)
            {
                try
                {
                    // The base call does its own Initialized check and exception handling before
                    // the two increments here run.
                    base.Update(startTicks);
                    // One step per Update; this counter and the rate counter always move together.
                    _numberOfItems32.Increment();
                    _rateOfCountsPerSecond32.Increment();
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }
            }
        }
    }
}
