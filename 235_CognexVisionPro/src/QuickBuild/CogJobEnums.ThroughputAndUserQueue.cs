namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// The throughput averaging mode for the job.
	/// </summary>
	public enum CogJobThroughputAlgorithmConstants
	{
		/// <summary>
		/// Simple Average: Uses a simple averaging algorithm to calculate the throughput of the job.
		/// The throughput is measured as the number of images processed by this job during the time 
		/// interval between start and stop.
		/// </summary>
		SimpleAverage,
		/// <summary>
		/// Moving Average: Calculates the throughput based on the actual throughput during the last 1000 frames.
		/// </summary>
		MovingAverage,
		OverallAverage
	}

	/// <summary>
	/// Determines whether to add a result subrecord to the user queue.
	/// </summary>
	public enum CogUserQueueResultCreationConstants
	{
		/// <summary>
		/// User queue subrecord creation will be determined bases on whether user
		/// queue has subscriber(s).
		/// </summary>
		Auto    = 0,
		/// <summary>
		/// User queue subrecord will always be created.
		/// </summary>
		Always  = 1
	};
};
