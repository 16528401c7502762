/*
 * Flag enum where InputImage, Segment and InputCircle take bits 0x1, 0x2 and 0x4; All sets all 32
 * bits.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum IntersectSegmentCircleCurrentRecordConstants : uint
	{
		None     = 0,
		InputImage = 0x00000001U,
		Segment = 0x00000002U,
		InputCircle = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	} // end enum IntersectSegmentCircleToolCurrentRecordConstants
}
