/*
 * Flag enum with InputImage, Point and Line on bits 0x1, 0x2, 0x4.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateLineParallelCurrentRecordConstants : uint
	{
		None     = 0,
		InputImage = 0x00000001U,
		Point = 0x00000002U,
		Line = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	}
}
