/*
 * Counts events whose per-second rate is worked out by the counter type from the change in count
 * between two samples. Example: 50 increments between samples taken 2 seconds apart read as 25 per
 * second.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
namespace Cognex.Telvaren.Diagnostics
{
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class TelvarenPerformanceRateOfCountsPerSecond32 : TelvarenPerformanceCounter
    {
        public TelvarenPerformanceRateOfCountsPerSecond32(string counterName, string counterHelp) :
            base(counterName, counterHelp, PerformanceCounterType.RateOfCountsPerSecond32)
        {

        }
        /// <summary>
        /// Adds one event; the usual path from the composite's Update.
        /// </summary>
        public void Increment()
        {
            if (Initialized)
            {
                try
                {
                    Counter.Increment();
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }
            }
        }
        /// <summary>
        /// Adds several events in one call; a negative value subtracts.
        /// </summary>
        public void IncrementBy(int value)
        {
            if (Initialized)
            {
                try
                {
                    Counter.IncrementBy(value);
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }
            }
        }
    }
}
