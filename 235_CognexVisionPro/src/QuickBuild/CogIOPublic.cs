using System;

namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Tool error action when polling from a tool.
	/// </summary>
	[Flags]
	public enum CogFailureLogModeConstants
	{
		/// <summary>None
		/// </summary>
		None		= 0x0000,			

		/// <summary>Error
		/// </summary>
		Error		= 0x0001,	

		/// <summary>Reject
		/// </summary>
		Reject		= 0x0002,	

		/// <summary>Warning
		/// </summary>
		Warning		= 0x0004,	

		/// <summary>Accept
		/// </summary>
		Accept		= 0x0008	
	};	

	/// <summary>
	/// Queues on a Job and JobManagers.
	/// </summary>
	/// <remarks>
	/// These can be OR'ed together to enable more than one queue.
	/// </remarks>
	[Flags]
	public enum CogDestinationQueueConstants
	{
		/// <summary>
		/// Not used.
		/// </summary>
		NotApplicable = 0x00,

		/// <summary>
		/// Enables the real time queue.
		/// </summary>
		RealTime = 0x01,

		/// <summary>
		/// Enables the user queue.
		/// </summary>
		User = 0x02,

		/// <summary>Same as RealTime (240's spelling).</summary>
		Realtime = RealTime,

		// The next free flags (no source gives their values).
		PostOperatingQueue = 0x04,
		DataOverlays = 0x08
	}
}
