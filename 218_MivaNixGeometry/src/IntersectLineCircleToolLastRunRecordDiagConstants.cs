using System;

namespace MivaNix.Geometry
{
	/// <summary>
	/// This enum uses InputCircle where the current-record enum uses Circle. There is no arrow bit.
	/// </summary>
	[Flags]
	public enum IntersectLineCircleLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		Line = 0x00000010U,
		InputCircle = 0x00000020U,
		All	    = 0xFFFFFFFFU,
	} // end enum IntersectLineCircleToolLastRunRecordDiagConstants
}
