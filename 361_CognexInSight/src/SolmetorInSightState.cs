using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Indicates state of the Library (ISolmetorInSight).
	/// </summary>
	[Serializable, Guid("D2DBA6C6-7BFC-4525-86AE-5AB1EC2E37DA")]
	public enum SolmetorInSightState
	{
		/// <summary>
		/// Indicates the Library is HALTED and ISolmetorInSight:Connect has not be called.
		/// </summary>
		NotConnected,
		/// <summary>
		/// Indicates the Library is idling and ISolmetorInSight:Connect(-1) has not been called.
		/// </summary>
		Offline,
		/// <summary>
		/// Indicates the Library is running and ISolmetorInSight:Connect with a valid
		/// IP Address or Host name has been called and has completed.
		/// </summary>
		Online,

		/// <summary>
		/// The name older callers use for <see cref="NotConnected"/>.
		/// </summary>
		Disconnected = NotConnected, SolmetorInSightStateFile = 3,

		/// <summary>
		/// Indicates ISolmetorInSight:Dispose has been called.
		/// </summary>
		Disposed = 4,
		Failed = 5, // value not in the sources: the next free one
		Connecting = 6, // value not in the sources: the next free one
		// Names of the EZ-Builder view (140) for the same states.
		Setup = Offline, Edit = Offline, Stopped = Offline, SolmetorRunning = Online, SolmetorOnLine = Online,
		Detached = NotConnected, None = NotConnected, Closed = NotConnected /* 332's image setup: "the InSight has disconnected" */,
		// Names of the multi-camera device (044) for the same states: no connect attempted yet, connected and running.
		NotAttempted = NotConnected, Running = Online,
		// The job view's (108) name for the same state: no explorer (not connected).
		NoExplorer = NotConnected,
		// Connected..Simulating (140, 388): values not in the sources: the next free ones
		Connected = 7, SolmetorInSightConnected = Connected, Primary = 8, Results = 9, Ready = 10, Simulating = 11,
		// The firmware update's (309) name for the same state.
		Result = Results
	}
}
