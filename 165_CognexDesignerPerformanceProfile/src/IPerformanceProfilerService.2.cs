/*
 * Declares a service that starts profiling for a set of target names under one root output
 * directory, and then stops it.
 */
using System.Collections.Generic;

namespace Cognex.Designer.PerformanceProfiler
{
    public interface IPerformanceProfilerService
    {
        void StartProfiling(IEnumerable<string> targetNames, string rootOutputDirectory);
        void StopProfiling();
    }
}
