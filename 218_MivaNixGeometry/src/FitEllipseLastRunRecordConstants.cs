/*
 * Flag enum with UsedPoints, IgnoredPoints and Ellipse on the three lowest bits, plus None and
 * All.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum FitEllipseLastRunRecordConstants : uint
	{
		None     = 0,
		UsedPoints = 0x00000001U,
		IgnoredPoints = 0x00000002U,
		Ellipse = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	} // end FitEllipseToolLastRunRecordConstants
}
