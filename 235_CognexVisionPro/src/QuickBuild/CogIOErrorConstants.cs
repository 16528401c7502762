using System;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation;

namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// IO error values written to the diagnostic log and available through the Job's IOError proper.
	/// This property (and event) indicate the cause of the failure.
	/// </summary>
	public enum CogIOErrorConstants
	{
		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: Job name
		/// </summary>
		IOQueueOverflowError = 0x01,

		/// <summary>
		/// Values 0x0a-0x10 cover discrete IO and run control; 0x20-0x23 cover stream devices.
		/// </summary>
		IOResultProcessingError = 0x02,

		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: Job name
		/// </summary>
		IODiscreteQueueOverflowError = 0x0a,

		/// <summary>
		/// Discrete actions use 0x00-0x02 and TCPIP actions use single bits 0x04, 0x08 and 0x10, so
		/// one TCPIP action can be OR'ed with one discrete action. Discrete Ignore is 0 and cannot
		/// be tested as a bit.
		/// </summary>
		IODiscreteWriteError = 0x0b,

		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: null
		/// </summary>
		IOAcquisitionCompleteError = 0x0c,

		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: null
		/// Deprecated. Legacy only. Use IORunOnceError instead.
		/// </summary>
		IOMovePartError = 0x0d,

		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: null
		/// </summary>
		IORunOnceError = 0x0e,

		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: null
		/// </summary>
		IORunContinuousError = 0x0f,

		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: null
		/// </summary>
		IOEmergencyStopError = 0x10,


		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: Job name
		/// </summary>
		IOStreamQueueOverflowError = 0x20,

		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: Job name
		/// </summary>
		IOStreamDeviceWriteError = 0x21,

		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: Job name
		/// </summary>
		IOStreamDeviceReadError = 0x22,

		/// <summary>
		/// any key: Job or JobManager name
		/// any option data: Job name
		/// </summary>
		IOStreamDeviceLostConnectionError = 0x23,
	}

	/// <summary>
	/// IO Error action to take. Used by Job and JobManager. 
	/// </summary>
	public enum CogIOErrorActionConstants
	{
		/// <summary>
		/// This value is obsolete. Use <see cref="DiscreteErrorIgnore"/>" instead.
		/// </summary>
		[Obsolete("This is an old systax. Use DiscreteErrorIgnore instead")]
		None = 0x00,

		/// <summary>
		/// DiscreteErrorIgnore shares 0x00 with the obsolete None, so both compare equal, and
		/// converting 0 to a string may produce either name.
		/// </summary>
		DiscreteErrorIgnore = 0x00,

		/// <summary>
		/// This value is obsolete. Use <see cref="DiscreteErrorStopJob"/>" instead.
		/// </summary>
		[Obsolete("This is an old systax. Use DiscreteErrorStopJob instead")]
		StopJob = 0x01,

		/// <summary>
		/// Defined through the obsolete member so the old and new names always keep the same value
		/// (0x01).
		/// </summary>
		DiscreteErrorStopJob = StopJob,

		/// <summary>
		/// This value is obsolete. Use <see cref="DiscreteErrorStopJobManager"/>" instead.
		/// </summary>
		[Obsolete("This is an old systax. Use DiscreteErrorStopJobManager instead")]
		StopJobManager = 0x02,

		/// <summary>
		/// Same value as StopJobManager (0x02), for the same reason.
		/// </summary>
		DiscreteErrorStopJobManager = StopJobManager,


		/// <summary>
		/// Any stream device error will be ignored. Other IO errors are unaffected.
		/// </summary>
		TCPIPErrorIgnore = 0x04,

		/// <summary>
		/// Any stream device error will cause the Job that owns the failed device to
		/// stop. Other healthy devices on that job, other Jobs and the JobManager itself
		/// are unaffected.
		/// </summary>
		TCPIPErrorStopJob = 0x08,

		/// <summary>
		/// Any stream device error causes everything to stop. This includes all
		/// healthy devices on all Jobs on the Job Manager and the Job Manager itself.
		/// </summary>
		TCPIPErrorStopJobManager = 0x10,
	};
}
