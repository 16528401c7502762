/*
 * Accumulates busy time: each Update adds the raw ticks elapsed since startTicks, and the
 * CounterTimer type reports that total as a share of the sampling interval.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
namespace Cognex.Telvaren.Diagnostics
{
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class TelvarenPerformanceCounterTimer : TelvarenPerformanceCounter
    {
        public TelvarenPerformanceCounterTimer(string counterName, string counterHelp) :
            base(counterName, counterHelp, PerformanceCounterType.CounterTimer)
        {
        }

        protected internal override void Update(long startTicks)
        {
            if (Initialized)
            {
                try
                {
                    var nowTicks = GetTicks();

                    // Example: start 1000 and now 1250 add 250, with no scaling, unlike the ×1000
                    // in the average timer.
                    Counter.IncrementBy(nowTicks - startTicks);
                }
                catch (Exception exception)
                {
                   HandleException(exception);
                }
            }
        }
    }
}
