/*
 * Flag enum whose InputImageByReference, InputImageDeepCopy and OutputGraphicLabel take the
 * adjacent bits 0x1, 0x2, 0x4; All sets all 32.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateGraphicLabelLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000002U,
		OutputGraphicLabel = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	} // end enum CreateGraphicLabelToolLastRunRecordDiagConstants
}
