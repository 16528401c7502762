/*
 * Flag enum where InputImage, LineA and LineB each own one bit; All sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum AngleLineLineCurrentRecordConstants : uint
	{
		None     = 0,
		InputImage = 0x00000001U,
		LineA = 0x00000002U,
		LineB = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	} // end enum AngleLineLineToolCurrentRecordConstants
}
