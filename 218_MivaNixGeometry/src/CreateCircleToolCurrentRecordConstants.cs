/*
 * Flag enum with InputImage at 0x1 and InputCircle at 0x2; All sets all bits.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateCircleCurrentRecordConstants : uint
	{
		None     = 0,
		InputImage = 0x00000001U,
		InputCircle = 0x00000002U,
		All	    = 0xFFFFFFFFU,
	} // end enum CreateCircleToolCurrentRecordConstants
}
