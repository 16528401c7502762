/*
 * Flag enum of single bits: InputImageByReference 0x1, InputImageDeepCopy 0x4, LineA 0x10, LineB
 * 0x20, LineLabels 0x40; All sets all 32.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum AngleLineLineLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		LineA = 0x00000010U,
		LineB = 0x00000020U,
		LineLabels = 0x00000040U,
		All	    = 0xFFFFFFFFU,
	} // end enum AngleLineLineToolLastRunRecordDiagConstants
}
