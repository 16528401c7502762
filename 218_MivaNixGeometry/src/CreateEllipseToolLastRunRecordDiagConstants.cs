/*
 * Flag enum where InputImageByReference is 0x1, InputImageDeepCopy 0x4 and OutputEllipse 0x10; All
 * sets all 32 bits.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateEllipseLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		OutputEllipse = 0x00000010U,
		All	    = 0xFFFFFFFFU,
	} // end enum CreateEllipseToolLastRunRecordDiagConstants
}
