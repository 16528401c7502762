/*
 * Flag enum whose one real option, IntersectionPoint, is bit 0x1; All sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum IntersectSegmentSegmentLastRunRecordConstants : uint
	{
		None     = 0,
		IntersectionPoint = 0x00000001U,
		All	    = 0xFFFFFFFFU,
	} // end enum IntersectSegmentSegmentToolLastRunRecordConstants
}
