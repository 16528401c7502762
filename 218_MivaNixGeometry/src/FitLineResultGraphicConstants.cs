/*
 * Flag enum of four single bits, 0x1 through 0x8, plus All; it declares no None member.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum FitLineResultGraphicConstants : uint
	{
		TipText  = 0x00000001U,
		UsedPoints = 0x00000002U,
		IgnoredPoints = 0x00000004U,
		Line = 0x00000008U,
		All	 = 0xFFFFFFFFU
	} // end enum FitLineResultGraphicConstants
}
