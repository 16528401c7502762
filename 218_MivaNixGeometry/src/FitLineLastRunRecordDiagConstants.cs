/*
 * Flag enum with image options at bits 0x1 and 0x4, plus All.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum FitLineLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		All	    = 0xFFFFFFFFU,
	}
}
