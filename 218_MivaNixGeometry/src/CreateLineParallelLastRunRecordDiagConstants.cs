/*
 * Flag enum of single bits: image options 0x1 and 0x4, then Point, Line, OutputLine at 0x10–0x40.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum CreateLineParallelLastRunRecordDiagConstants : uint
	{
		None     = 0,
		InputImageByReference = 0x00000001U,
		InputImageDeepCopy = 0x00000004U,
		Point = 0x00000010U,
		Line = 0x00000020U,
		OutputLine = 0x00000040U,
		All	    = 0xFFFFFFFFU,
	}
}
