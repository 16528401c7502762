using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Indicates the session security access level in case of multi sessions
	/// </summary>
	[Guid("52B6F26F-87F8-4EFA-B8FE-5339650FE01F")]
	public enum SolmetorInSightSecurityAccess
	{
		/// <summary>
		/// Not reading session access level yet, or not connection.
		/// </summary>
		None = -1,

		/// <summary>
		/// Session level access is none-exclusive
		/// </summary>
		Full = 0,

		/// <summary>
		/// Current session started in read-only mode. 
		/// </summary>
		/// <remarks>
		/// Sensor is current locked, or user logged in as a user which has only read permission.
		/// Could also be the upper level.  Because current session is running in read-only mode, the other 
		/// session might lock the sensor, and get into edit mode. 
		/// </remarks>
		Protected = 1,

		/// <summary>
		/// Current session is in exclusive access mode.  Sensor is locked.
		/// </summary>
		/// <remarks>
		/// Though this is not an error code, use this to indicate only one session can steal the sensor 
		/// access rights.
		/// </remarks>
		Locked = 2,

		/// <summary>
		/// The user-list names of the levels (the add/edit user dialog lists them in this order).
		/// </summary>
		Administrator = Full, Operator = Protected, Operate = Protected, Technician = Locked,

		/// <summary>
		/// The authorization log-on dialog's names of the full and protected levels.
		/// </summary>
		Normal = Full, Developer = Protected,
	}
}
