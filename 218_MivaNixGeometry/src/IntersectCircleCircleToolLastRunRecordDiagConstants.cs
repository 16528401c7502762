/*
 * Flag enum of single bits: InputImageByReference 0x1, InputImageDeepCopy 0x4, CircleA 0x10 and
 * CircleB 0x20; All sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum IntersectCircleCircleLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		CircleA = 0x00000010U,
		CircleB = 0x00000020U,
		All	    = 0xFFFFFFFFU,
	} // end enum IntersectCircleCircleToolLastRunRecordDiagConstants
}
