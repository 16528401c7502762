/*
 * Flag enum with UsedPoints, IgnoredPoints and Line on bits 0x1, 0x2, 0x4.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum FitLineLastRunRecordConstants : uint
	{
		None     = 0,
		UsedPoints = 0x00000001U,
		IgnoredPoints = 0x00000002U,
		Line = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	}
}
