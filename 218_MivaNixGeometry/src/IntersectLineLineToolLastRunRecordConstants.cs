/*
 * Flag enum whose one real option, IntersectionPoint, is bit 0x1; All sets all bits.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum IntersectLineLineLastRunRecordConstants : uint
	{
		None     = 0,
		IntersectionPoint = 0x00000001U,
		All	    = 0xFFFFFFFFU,
	} // end enum IntersectLineLineToolLastRunRecordConstants
}
