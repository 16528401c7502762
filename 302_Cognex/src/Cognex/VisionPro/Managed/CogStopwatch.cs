using System;
using System.Diagnostics;

namespace Cognex.VisionPro
{
    /// <summary>
    /// High accuracy timing, on the framework's Stopwatch: the engine wrapper (CogStopwatch.cs) is kept out with the
    /// engine. Start and Stop accumulate; Reset clears the elapsed time (and stops).
    /// </summary>
    public class CogStopwatch : IDisposable
    {
        private readonly Stopwatch mWatch = new Stopwatch();

        public void Start() { mWatch.Start(); }
        public void Stop() { mWatch.Stop(); }
        public void Reset() { mWatch.Reset(); }
        public double Seconds { get { return mWatch.Elapsed.TotalSeconds; } }
        public double Milliseconds { get { return mWatch.Elapsed.TotalMilliseconds; } }
        public void Dispose() { mWatch.Stop(); }
    }
}
