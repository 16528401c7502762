/*
 * Flag enum of five single bits, 0x1 through 0x10, plus All; unlike its sibling enums it declares
 * no None.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum FitCircleResultGraphicConstants : uint
	{
		TipText  = 0x00000001U,
		UsedPoints = 0x00000002U,
		IgnoredPoints = 0x00000004U,
		Circle = 0x00000008U,
		CircleCenter = 0x00000010U,
		All	 = 0xFFFFFFFFU
	} // end enum FitCircleResultGraphicConstants
}
