namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Run mode of the Job.
	/// </summary>
	public enum CogJobRunModeConstants
	{
		/// <summary>
		/// Both acquisition and image processing will happen.
		/// </summary>
		AcquisitionAndImageProcessing,
		/// <summary>
		/// Only acquisition will happen, images will be acquired but not processed.
		/// </summary>
		AcquisitionOnly,
		/// <summary>
		/// Only image processing will happen on already acquired images (injected or if Job has acquisition source attached).
		/// </summary>
		ImageProcessingOnly,
		// The names the quick build's job pages and tree (240) use.
		Continuous,
		Live,
		Normal,
		OnlineSynchronous,
		Simulation
	}

	/// <summary>
	/// Queue overflow action constants. This determines Job/JobManager reaction to it's output queue overflow.
	/// </summary>
	public enum CogUserQueueOverflowActionConstants
	{
		/// <summary>
		/// Ignore any overflow
		/// </summary>
		None,
		/// <summary>
		/// Stop Job
		/// </summary>
		StopJob,
		/// <summary>
		/// Stop Jobmanager
		/// </summary>
		StopJobManager
	}

	/// <summary>
	/// Current state of a job.
	/// </summary>
	public enum CogJobStateConstants
	{
		/// <summary>
		/// Job is running in single run mode.
		/// </summary>
		RunningSingle,
		/// <summary>
		/// Job is running in continuous run mode.
		/// </summary>
		RunningContinuous,
		/// <summary>
		/// Job is stopped.
		/// </summary>
		Stopped,
		Offline,
		// The names the quick build's job pages and tree (240) use.
		AcceptingImages,
		Idle,
		ImageQueueingEnabled,
		Off,
		OnLive,
		OnRun,
		Running
	}

	/// <summary>
	/// Current state of a job manger.
	/// </summary>
	public enum CogJobManagerStateConstants
	{
		/// <summary>
		/// All jobs are stopped.
		/// </summary>
		Stopped,
		/// <summary>
		/// JobManager is running in single mode.
		/// </summary>
		RunningSingle,
		/// <summary>
		/// JobManager is running in continuous mode.
		/// </summary>
		RunningContinuous
	}

	/// <summary>
	/// Check publicly visible actions attached to jobs.
	/// </summary>
	public enum CogActionConstants
	{
		/// <summary>
		/// Job was added to a job manager.
		/// </summary>
		JobAdded,
		/// <summary>
		/// Job was removed form job manager.
		/// </summary>
		JobRemoved,
		/// <summary>
		/// Job was started in single run mode.
		/// </summary>
		RunningSingle,
		/// <summary>
		/// Job was started in continuous run mode.
		/// </summary>
		RunningContinuous,
		/// <summary>
		/// Job ran in single run mode and is now stopped.
		/// </summary>
		RanSingle,
		/// <summary>
		/// Job ran in continuous mode and is now stopped.
		/// </summary>
		RanContinuous,
		/// <summary>
		/// Job was manually stopped. Job was running in single run  mode.
		/// </summary>
		StoppedSingle,
		/// <summary>
		/// Job was manually stopped. Job was running in continuous run mode.
		/// </summary>
		StoppedContinuous,
		/// <summary>
		/// Job has aborted.
		/// </summary>
		Abort,
		/// <summary>
		/// Job was reset.
		/// </summary>
		Reset,
		/// <summary>
		/// Job image queue was just emptied.
		/// </summary>
		ImageQueueFlushed,
		/// <summary>
		/// Job just put an image into the image queue.
		/// </summary>
		ImageAvailable,
		/// <summary>
		/// Job image queue has overflowed (and the overflow action is not set to "None").
		/// </summary>
		ImageQueueOverflowed,
		/// <summary>
		/// Job image queue has removed some images. This happened because user switch to shared processing model or just changed the maximum queue length.
		/// </summary>
		ImageRemoved,
		/// <summary>
		/// Job real time queue was just emptied.
		/// </summary>
		RealTimeQueueFlushed,
		/// <summary>
		/// Job result is available in a real time queue.
		/// </summary>
		RealTimeResultAvailable,
		/// <summary>
		/// Job real time queue has overflowed (and the overflow action is not set to "None").
		/// </summary>
		RealTimeQueueOverflowed,
		/// <summary>
		/// Job real time queue has removed some results. This happened because user switch to shared processing model or just changed the maximum queue history length.
		/// </summary>
		RealTimeResultRemoved,
		/// <summary>
		/// Job user queue was just emptied.
		/// </summary>
		UserQueueFlushed,
		/// <summary>
		/// Job result is available in a user queue.
		/// </summary>
		UserResultAvailable,
		/// <summary>
		/// Job user queue has overflowed (and the overflow action is not set to "None").
		/// </summary>
		UserQueueOverflowed,
		/// <summary>
		/// Job user queue has removed some results. This happened because user switch to shared processing model or just changed the maximum queue history length.
		/// </summary>
		UserResultRemoved,
		/// <summary>
		/// Job failure queue was just emptied.
		/// </summary>
		FailureQueueFlushed,
		/// <summary>
		/// Job item is available in a failure queue.
		/// </summary>
		FailureItemAvailable,
		/// <summary>
		/// Job failure queue was overflowed (and the overflow action is not set to "None").
		/// </summary>
		FailureQueueOverflowed,
		/// <summary>
		/// Job failure queue was removed all item. This happened because user switch to shared processing model or just changed the maximum queue history length.
		/// </summary>
		FailureItemRemoved,
		/// <summary>
		/// Garbage collection happened. This could be the result of a user issued garbage collection request via
		/// <see cref="CogJobManager"/> or the garbage collector running after an action. The garbage collection runs after
		/// every action (Aborted, Stopped, ...).
		/// </summary>
		GarbageCollectionRequested
	}
}
