namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Operating mode for the Job.
	/// </summary>
	public enum CogOperatingModeConstants
	{
		/// <summary>
		/// Independent. The Job runs independently of other Jobs.
		/// When RunSingle or RunContinuous is called, it runs.
		/// </summary>
		Independent,
		/// <summary>
		/// It starts when a GoOnline command is received; the Dependent ManualRunOnce mode 
		/// can be activated only when a Dependent Trigger's RunOnce method is called. The 
		/// Dependent ManualRunContinuous mode can be activated using a script.
		/// </summary>
		Dependent,
		Offline
	};

	/// <summary>
	/// Start mode for acquisition. This determines when the acquisition trigger is issued after
	/// an image is acquired.
	/// </summary>
	public enum CogJobStartModeConstants
	{
		/// <summary>
		/// Issue acquisition trigger after an image has successfully been acquired. This is compatible
		/// legacy behavior and does not require a synchronized acquisition device.
		/// </summary>
		IssuedAfterAcquisitionCompletes,
		/// <summary>
		/// Issue acquisition trigger after the default holder has been run through tool block 2. This
		/// synchronizes acquisition to image processing. This mode requires a synchronized acquisition
		/// device.
		/// </summary>
		IssuedAfterVisionToolRuns,
		/// <summary>
		/// Never issue acquisition trigger. The Job can acquire a batch of images in the script
		/// and return them using an InspectionSheet under the push model.
		/// See the MovingPartInspection Example provided for the correct usage of this mode.
		/// </summary>
		NoneIssued,
		/// <summary>
		/// Automatically issue acquisition triggers at the fixed rate specified by StartModeFixedDelay. This
		/// has the same effect as issuing a trigger directly to the
		/// <see cref="CogJob.StartModeTrigger">start mode trigger</see> with that fixed delay.
		/// </summary>
		IssuedAtFixedRate,
		AlwaysOn,
		// The names the quick build's job pages (240) use.
		AfterInspectionsComplete,
		Asynchronous,
		CustomRate,
		PreQueued
	}

	/// <summary>
	/// Queue overflow action constants. This determines Job/JobManager reaction to it's output queue overflow.
	/// </summary>
	public enum CogImageQueueOverflowActionConstants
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
		/// Stop JobManager
		/// </summary>
		StopJobManager
	}

	/// <summary>
	/// Defines under which conditions a clear queue signal is an error.
	/// </summary>
	public enum CogIOClearQueueOnStop
	{
		/// <summary>
		/// No clear signal is needed on stop.
		/// </summary>
		None = 0,
		/// <summary>
		/// Same as IO, for backwards compatibility.
		/// </summary>
		[System.ObsoleteAttribute("This is an old systax. Use IO instead")]
		Discrete = 1,

		/// <summary>
		/// Requires a clear signal on stop.
		/// </summary>
		IO = 1
	};
};
