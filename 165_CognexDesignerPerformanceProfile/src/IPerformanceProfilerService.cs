using System.Collections.Generic;

namespace Cognex.Designer.PerformanceProfiler
{
    public interface IPerformanceProfilerService
    {
        /// <summary>
        /// Starts profiling instances of targets by name
        /// </summary>
        /// <param name="targetNames">targets to profile, like "Cognex.Designer.VisionPro.Implementation.FrameGrabber.FrameGrabber", case insensitive</param>
        /// <param name="rootOutputDirectory">Optional base directory in which profiling folders for these targets should be written.</param>
        void StartProfiling(IEnumerable<string> targetNames, string rootOutputDirectory);

        /// <summary>
        /// Takes no target names, so it cannot stop single targets picked out from those passed to
        /// StartProfiling.
        /// </summary>
        void StopProfiling();
    }
}
