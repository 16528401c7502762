/*
 * Two implicitly numbered values: None = 0 and Arrowhead = 1.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Cognex.InSight.Graphic
{
	[Guid("F08658B7-3DB9-4BB0-A059-DC04BB826A1A")]
	public enum SolmetorGraphicLineAdornment
	{
		None,
		Arrowhead
	}
}
