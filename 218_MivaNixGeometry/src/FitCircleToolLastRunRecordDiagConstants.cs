/*
 * Flag enum with InputImageByReference at bit 0x1 and InputImageDeepCopy at 0x4; All sets every
 * bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum FitCircleLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	} // end enum FitCircleToolLastRunRecordDiagConstants
}
