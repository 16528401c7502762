/*
 * Flag enum where InputImage, Point and Line take bits 0x1, 0x2 and 0x4; All sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum DistancePointLineCurrentRecordConstants : uint
	{
		None     = 0,
		InputImage = 0x00000001U,
		Point = 0x00000002U,
		Line = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	} // end enum DistancePointLineToolCurrentRecordConstants
}
