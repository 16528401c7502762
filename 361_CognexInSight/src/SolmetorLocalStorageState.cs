using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Indicates the state of the sensor's local storage.
	/// </summary>
	[Guid("F7D65F30-8B59-4904-8107-EB52ED797096")]
	public enum SolmetorLocalStorageState
	{
		/// <summary>
		/// The state has not been determined.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Local storage is disabled.
		/// </summary>
		Disabled = 1,

		/// <summary>
		/// Local storage is enabled.
		/// </summary>
		Enabled = 2,
	}
}
