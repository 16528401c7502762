/*
 * Flag enum of single bits: InputImageByReference 0x1, InputImageDeepCopy 0x4, then Segment, Line
 * and Arrow at 0x10, 0x20, 0x40.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum DistanceSegmentLineLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		Segment = 0x00000010U,
		Line = 0x00000020U,
		Arrow    = 0x00000040U,
		All	    = 0xFFFFFFFFU,
	} // end DistanceSegmentLineToolLastRunRecordDiagConstants
}
