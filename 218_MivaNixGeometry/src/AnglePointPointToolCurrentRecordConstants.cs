/*
 * Flag enum where InputImage, StartPoint and EndPoint take bits 0x1, 0x2 and 0x4; All sets every
 * bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum AnglePointPointCurrentRecordConstants : uint
	{
		None     = 0,
		InputImage = 0x00000001U,
		StartPoint = 0x00000002U,
		EndPoint = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	} // end enum AnglePointPointToolCurrentRecordConstants
}
