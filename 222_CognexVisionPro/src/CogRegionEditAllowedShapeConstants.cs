using System;

namespace Cognex.VisionPro
{
	/// <summary>
	/// The region shapes a CogRegionEditV2 offers. No part held this enum; its members and bits are those of part
	/// 145's RegionEditAllowedShapeConstants, the same control's newer edition: one bit a shape, so they combine.
	/// </summary>
	[Flags]
	public enum CogRegionEditAllowedShapeConstants
	{
		NoneUseEntireImage = 1,
		Circle = 2,
		Ellipse = 4,
		Polygon = 8,
		Rectangle = 0x10,
		RectangleAffine = 0x20,
		CircularAnnulusSection = 0x40,
		EllipticalAnnulusSection = 0x80,
		All = 0xFF,
		CogRectangleAffine = RectangleAffine,
		AffineRectangle = RectangleAffine,
		PerimeterRectangle = 0x100
	}
}
