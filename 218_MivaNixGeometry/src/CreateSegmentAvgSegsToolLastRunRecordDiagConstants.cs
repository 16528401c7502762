/*
 * Flag enum of single bits: InputImageByReference 0x1, InputImageDeepCopy 0x4, then SegmentA,
 * SegmentB and OutputSegment at 0x10, 0x20 and 0x40; All sets all 32.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateSegmentAvgSegsLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		SegmentA = 0x00000010U,
		SegmentB = 0x00000020U,
		OutputSegment = 0x00000040U,
		All	    = 0xFFFFFFFFU,
	} // end enum CreateSegmentAvgSegsToolLastRunRecordDiagConstants
}
