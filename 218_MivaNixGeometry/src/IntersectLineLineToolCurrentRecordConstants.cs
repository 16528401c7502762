/*
 * Flag enum where InputImage, LineA and LineB take bits 0x1, 0x2 and 0x4; All sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum IntersectLineLineCurrentRecordConstants : uint
	{
		None     = 0,
		InputImage = 0x00000001U,
		LineA = 0x00000002U,
		LineB = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	} // end enum IntersectLineLineToolCurrentRecordConstants
}
