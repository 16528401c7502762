/*
 * Holds one profiling measurement: an identifier paired with its execution time, both settable
 * after construction.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
	internal class PerformanceProfilerResult
	{
		public PerformanceProfilerResult(long id, double executionTime)
		{
			ExecutionTime = executionTime;
			Id = id;
		}

		public double ExecutionTime { get; set; }

		public long Id { get; set; }
	}
}
