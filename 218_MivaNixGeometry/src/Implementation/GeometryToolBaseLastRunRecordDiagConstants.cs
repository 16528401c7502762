/*
 * Flag enum where InputImageByReference is bit 0x1 and InputImageDeepCopy bit 0x4; All sets all 32
 * bits.
 */
using System;

namespace MivaNix.Geometry.Implementation
{
    /// <summary>
    /// Enum GeometryToolBaseLastRunRecordDiagConstants
    /// </summary>
    [Flags]
    public enum GeometryToolBaseLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		All	    = 0xFFFFFFFFU
	}
}
