/*
 * Flag enum with InputImage at 0x1 and InputPoints at 0x2; All sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum FitCircleCurrentRecordConstants : uint
	{
		None     = 0,
		InputImage = 0x00000001U,
		InputPoints = 0x00000002U,
		All	    = 0xFFFFFFFFU,
	} // end FitCircleToolCurrentRecordConstants
}
