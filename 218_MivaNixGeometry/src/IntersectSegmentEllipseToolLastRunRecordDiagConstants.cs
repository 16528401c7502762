/*
 * Flag enum of single bits: InputImageByReference 0x1, InputImageDeepCopy 0x4, Segment 0x10 and
 * Ellipse 0x20; All sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum IntersectSegmentEllipseLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		Segment = 0x00000010U,
		Ellipse = 0x00000020U,
		All	    = 0xFFFFFFFFU,
	} // end enum IntersectSegmentEllipseToolLastRunRecordDiagConstants
}
