namespace Cognex.InSight
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The image orientaion of sensor.
	/// </summary>
	[ComVisible(true), Guid("6D49ED57-5D3E-4741-BC16-27116AEC3C80")]
	public enum SolmetorImageOrientation
	{
		/// <summary>
		/// No rotation.
		/// </summary>
		Normal = 0,

		/// <summary>
		/// Rotate counterclockwise by 90 degrees.
		/// </summary>
		RotateCounterclockwise90 = 90,

		/// <summary>
		/// Rotate 180 degrees.
		/// </summary>
		Rotate180 = 180,

		/// <summary>
		/// Rotate clockwise by 90 degrees.
		/// </summary>
		RotateClockwise90 = 270
	}
}
