using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// Specifies the types of IP Protection for a spreadsheet cell.
	/// </summary>
	[Serializable, Guid("291A9795-5D6A-4700-8A1E-BF684D8E1010")]
	public enum SolmetorCellIPProtection
	{
		/// <summary>
		/// No IP Protection; the sensor has a demo or installed license for this function.
		/// </summary>
		None = 0,
		/// <summary>
		/// Licensed tools running on a sensor with an IP Protection license.
		/// </summary>
		Licensed = 1,
		/// <summary>
		/// Unlicensed tools running on a sensor during Sensor-based Editing mode.
		/// </summary>
		TemporaryEdit = 2,
		/// <summary>
		/// Unlicensed tools running on a sensor without an IP Protection license and without Sensor-based Editing.
		/// </summary>
		Unlicensed = 3
	}
}
