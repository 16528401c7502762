/*
 * Wraps a plain item-count counter with a settable Value, Increment and IncrementBy. Every member
 * does nothing unless Initialized is set, and passes any counter failure to HandleException
 * instead of letting it leave the member.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
namespace Cognex.Telvaren.Diagnostics
{
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class TelvarenPerformanceNumberOfItems32 : TelvarenPerformanceCounter
    {
        public TelvarenPerformanceNumberOfItems32(string counterName, string counterHelp) :
            base(counterName, counterHelp, PerformanceCounterType.NumberOfItems32)
        {
        }
        /// <summary>
        /// Reads and writes the counter's raw value directly rather than a sampled value.
        /// </summary>
        public int Value
        {
            get
            {
                if (Initialized)
                {
                    try
                    {
                        // RawValue is a long; the cast keeps only the int part.
                        return (int)Counter.RawValue;
                    }
                    catch (Exception exception)
                    {
                        HandleException(exception);
                    }
                }
                // Reached when the counter is not initialized, or when HandleException returns
                // after a failed read.
                return 0;
            }
            set
            {
                if (Initialized)
                {
                    try
                    {
                        Counter.RawValue = value;
                    }
                    catch (Exception exception)
                    {
                        HandleException(exception);
                    }
                }
            }
        }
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
        /// A negative value lowers the count.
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
