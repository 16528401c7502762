namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Describes whether all processes of all the jobs in the job manager are running or stopped.
	/// </summary>
	public enum CogJobsRunningStateConstants
	{
		/// <summary>
		/// None of the jobs is running.
		/// </summary>
		None,
		/// <summary>
		/// At least one of the jobs is running, but not all are (no dependent jobs are running).
		/// </summary>
		SomeIndependentJobs,
		/// <summary>
		/// All jobs are running (no dependent jobs are running).
		/// </summary>
		AllIndependentJobs,
		/// <summary>
		/// Some (at least one) of the jobs supposed to run the result is still unknown, as dependent jobs might be involved.
		/// </summary>
		SomeDependentJobs,
		/// <summary>
		/// All of the jobs supposed to run are dependent jobs.
		/// </summary>
		AllDependentJobs,
		/// <summary>
		/// The names 240 gives the state where no job runs (its pages compare them where 240's other pages compare None).
		/// </summary>
		Stopped = None, Idle = None, IdleAndStopped = None
	};

	/// <summary>
	/// Specifies how jobs acquire images to process.
	/// </summary>
	public enum CogJobAcqFifoStateConstants
	{
		/// <summary>
		/// The mode is not set.
		/// </summary>
		NotSet,
		/// <summary>
		/// All jobs are servers: they all acquire images themselves. This mode is valid
		/// if the faster CPU inspects the frames less frequently than the slower CPU.
		/// </summary>
		Valid,
		/// <summary>
		/// Only the first job, J1, is a server. Other jobs (J2 though Jn) are clients
		/// and share images with J1 (if the acquisition device allows it).
		/// </summary>
		Invalid 
	};

	/// <summary>
	/// Process models of job manager.
	/// </summary>
	public enum CogProcessingModelConstants
	{
		/// <summary>
		/// Individual jobs handle the time they run.
		/// </summary>
		Shared,
		/// <summary>
		/// Job manager divides the time equally between all slow jobs.
		/// </summary>
		Balanced,
		Deterministic = Shared
	}

}
