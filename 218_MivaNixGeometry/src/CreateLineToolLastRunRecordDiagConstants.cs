/*
 * Flag enum where InputImageByReference is 0x1, InputImageDeepCopy 0x4 and OutputLine 0x10; All
 * sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateLineLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		OutputLine = 0x00000010U,
		All	    = 0xFFFFFFFFU,
	} // end enum CreateLineToolLastRunRecordDiagConstants
}
