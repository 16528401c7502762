/*
 * Shows the duration of the latest operation in milliseconds as a plain number counter, not as an
 * average or a rate.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Diagnostics
{
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class TelvarenPerformanceElapsedTimer : TelvarenPerformanceCounter
    {
        public TelvarenPerformanceElapsedTimer(string counterName, string counterHelp) :
            base(counterName, counterHelp, PerformanceCounterType.NumberOfItems32)
        {

        }
        protected internal override void Update(long startTicks)
        {
            if (Initialized)
            {
                // Overwrites the raw value, so each Update replaces the previous interval rather
                // than adding to it.
                Counter.RawValue = (int)ElapsedMilliseconds(startTicks, GetTicks());
            }
        }
    }
}
