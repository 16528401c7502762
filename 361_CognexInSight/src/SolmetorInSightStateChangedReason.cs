using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Returns information regarding the SolmetorInSight.StateChanged event.
	/// </summary>
	[Serializable, Guid("A112798A-D45F-4768-9ABD-3CE7F699697C")]
	public enum SolmetorInSightStateChangedReason
	{
		/// <summary>
		/// Default Reason
		/// </summary>
		Normal = 0,

		/// <summary>
		/// Indicates a timeout.  Default library timeout is 35 seconds and
		/// reasonably user changeable with Library Version 8.
		/// </summary>
		Timeout = 1,

		/// <summary>
		/// Indicates that the sensor has restarted. Any open jobs are reset and is sensor is offline.
		/// </summary>
		Restart = 2,
	}
}
