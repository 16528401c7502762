namespace Cognex.Telvaren.Diagnostics {
  using System;

  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using Cognex.Telvaren.Implementation;

  /// <summary>
  ///  Implements a simple Telvaren Performance counter.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [ComVisible(false)]
  public abstract class TelvarenPerformanceCounter {
    /// <summary>
    /// Runs once before first use, caching the frequency as scale factors so each elapsed-time call
    /// is a single multiply instead of re-querying the frequency.
    /// </summary>
    static TelvarenPerformanceCounter() {
      long l;
      TelvarenNativeMethods.QueryPerformanceFrequency(out l);
      // Scale is milliseconds per tick; for example at 10,000,000 ticks per second each tick is
      // 0.0001 ms.
      PerformanceScaleMilliseconds = 1000D / l;
      PerformanceScaleMicroseconds = 1000000D / l;
    }

    /// <summary>
    /// Set only by the static constructor; both are derived from the same frequency reading.
    /// </summary>
    public static readonly Double PerformanceScaleMilliseconds;
    public static readonly Double PerformanceScaleMicroseconds;

    /// <summary>
    ///  Gets the current processor ticks count.
    /// </summary>
    public static long GetTicks() {
      // The fallback value of zero means callers cannot tell a failed read from a real one.
      try {
        long l;
        TelvarenNativeMethods.QueryPerformanceCounter(out l);
        return l;
      } catch {
        // if QueryPerformanceCounter is failing we have other problems so we'll just return Zero.  That's a lot better
        // than completely deadlocking the process at least.
        return 0;
      }
    }

    /// <summary>
    ///  Returns the elapsed time in milliseconds.
    /// </summary>
    /// <param name="startTicks">
    ///  Processor ticks count that represent the start time.
    /// </param>
    /// <param name="endTicks">
    ///  Processor ticks count that represent the end time.
    /// </param>
    /// <returns>
    ///  Fractional time in milliseconds.
    /// </returns>
    /// <remarks>
    ///  This is equivalent to:<code>
    /// long frequency;
    /// QueryPerformanceFrequency(out frequency);
    /// return (endTicks-startTicks)*1000.0/frequency;
    /// </code>
    ///  </remarks>
    public static Double ElapsedMilliseconds(long startTicks, long endTicks) {
      // Ticks from the same counter subtract cleanly; if either reading came from the zero
      // fallback in GetTicks the result is meaningless, and end before start gives a negative
      // time.
      return (endTicks-startTicks)*PerformanceScaleMilliseconds;
    }

    /// <summary>
    ///  Returns the elapsed time in microseconds.
    /// </summary>
    /// <param name="startTicks">
    ///  Processor ticks count that represent the start time.
    /// </param>
    /// <param name="endTicks">
    ///  Processor ticks count that represent the end time.
    /// </param>
    /// <returns>
    ///  Fractional time in microseconds.
    /// </returns>
    /// <remarks>
    ///  This is equivalent to:<code>
    /// long frequency;
    /// QueryPerformanceFrequency(out frequency);
    /// return (endTicks-startTicks)*1000000.0/frequency;
    /// </code>
    ///  </remarks>
    public static Double ElapsedMicroseconds(long startTicks, long endTicks) {
      return (endTicks-startTicks)*PerformanceScaleMicroseconds;
    }
  }
}
