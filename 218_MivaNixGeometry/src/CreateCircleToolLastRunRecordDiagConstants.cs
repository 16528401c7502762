/*
 * Flag enum where InputImageByReference is 0x1, InputImageDeepCopy 0x4 and OutputCircle 0x10; All
 * sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateCircleLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		OutputCircle = 0x00000010U,
		All	    = 0xFFFFFFFFU,
	} // end enum CreateCircleToolLastRunRecordDiagConstants
}
