/*
 * Holds one profiled execution: an identifier paired with its measured execution time, both
 * settable after construction.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
	internal class PerformanceProfilerResult
	{
		public PerformanceProfilerResult(long id, double executionTime)
		{
			Id = id;
			ExecutionTime = executionTime;
		}

		public double ExecutionTime { get; set; }

		public long Id { get; set; }
	}
}
