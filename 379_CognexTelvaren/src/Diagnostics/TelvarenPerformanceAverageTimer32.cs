/*
 * Reports average time per operation: each Update adds the elapsed ticks, scaled by 1000, to the
 * counter and bumps the paired base by one, so the reading is the total divided by the number of
 * updates.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
namespace Cognex.Telvaren.Diagnostics
{
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class TelvarenPerformanceAverageTimer32 : TelvarenPerformanceCounter
    {
        /// <summary>
        /// AverageTimer32 needs an AverageBase partner holding the operation count it divides by.
        /// </summary>
        public TelvarenPerformanceAverageTimer32(string counterName, string counterHelp) :
             base(counterName, counterHelp, PerformanceCounterType.AverageTimer32, PerformanceCounterType.AverageBase)
        {
        }

        protected internal override void Update(long startTicks)
        {
            if (Initialized)
            {
                try
                {
                    var nowTicks = GetTicks();

                    // Example: startTicks 500 and now 800 add (800 - 500) * 1000 = 300000.
                    Counter.IncrementBy((nowTicks - startTicks) * 1000);
                    BaseCounter.Increment(); // increment the average base counter
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }
            }
        }
    }
}
