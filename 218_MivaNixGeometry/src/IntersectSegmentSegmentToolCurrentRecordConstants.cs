/*
 * Flag enum where InputImage, SegmentA and SegmentB take bits 0x1, 0x2 and 0x4; All sets all 32
 * bits.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum IntersectSegmentSegmentCurrentRecordConstants : uint
	{
		None     = 0,
		InputImage = 0x00000001U,
		SegmentA = 0x00000002U,
		SegmentB = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	} // end enum IntersectSegmentSegmentToolCurrentRecordConstants
}
