/*
 * Abstract base for counters built from child counters, which subclasses own and update; adds no
 * state.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Cognex.Telvaren.Diagnostics
{
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class TelvarenPerformanceCounterComposite : TelvarenPerformanceCounter
    { 
        protected TelvarenPerformanceCounterComposite()
        {
        }
    }
}
