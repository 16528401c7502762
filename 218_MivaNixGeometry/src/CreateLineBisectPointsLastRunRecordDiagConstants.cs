/*
 * Flag enum of single bits: InputImageByReference 0x1, InputImageDeepCopy 0x4, then StartPoint,
 * EndPoint and OutputLine at 0x10, 0x20 and 0x40; All sets all 32.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateLineBisectPointsLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		StartPoint = 0x00000010U,
		EndPoint = 0x00000020U,
		OutputLine = 0x00000040U,
		All	    = 0xFFFFFFFFU,
	} // end enum CreateLineBisectPointsLastRunRecordDiagConstants
}
