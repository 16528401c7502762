/*
 * Flag enum whose one real option, IntersectionPoints, is bit 0x1; All sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum IntersectSegmentEllipseLastRunRecordConstants : uint
	{
		None     = 0,
		IntersectionPoints = 0x00000001U,
		All	    = 0xFFFFFFFFU,
	} // end enum IntersectSegmentEllipseToolLastRunRecordConstants
}
