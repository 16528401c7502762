/*
 * Flag enum of five single bits, 0x1 through 0x10, plus All; unlike its sibling enums it declares
 * no None.
 */
using System;

namespace MivaNix.Geometry
{
	[Flags]
	public enum FitEllipseResultGraphicConstants : uint
	{
		TipText  = 0x00000001U,
		UsedPoints = 0x00000002U,
		IgnoredPoints = 0x00000004U,
		Ellipse = 0x00000008U,
		EllipseCenter = 0x00000010U,
		All	 = 0xFFFFFFFFU
	} // end enum FitEllipseResultGraphicConstants
}
