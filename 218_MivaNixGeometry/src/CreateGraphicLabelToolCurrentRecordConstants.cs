/*
 * Flag enum with InputImage at bit 0x1 and InputGraphicLabel at 0x2; All sets every bit.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateGraphicLabelCurrentRecordConstants : uint
	{
		None     = 0,
		InputImage = 0x00000001U,
		InputGraphicLabel = 0x00000002U,
		All	    = 0xFFFFFFFFU,
	} // end enum CreateGraphicLabelToolCurrentRecordConstants
}
