/*
 * Two implicitly numbered style values: DataMatrix = 0 and SolidLines = 1.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Cognex.InSight.Graphic
{
	[Guid("2FEB6378-5821-4363-9456-C3624A385074")]
	public enum SolmetorDisplayable4SideStyle
	{
		DataMatrix,
		SolidLines
	}
}
