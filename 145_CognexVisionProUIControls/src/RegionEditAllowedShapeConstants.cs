/*
 * Flag set of shapes a region editor may allow, one bit per shape from 0x01 to 0x80, edited in the
 * designer through FlagEnumEditor. Values combine with bitwise OR; for example Circle | Polygon is
 * 2 | 8 = 10.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls;

[Flags]
[Editor(typeof(FlagEnumEditor), typeof(UITypeEditor))]
public enum RegionEditAllowedShapeConstants
{
	/// <summary>
	/// A bit of its own (1), not zero, so it can be combined with shape flags and also counts
	/// toward All.
	/// </summary>
	NoneUseEntireImage = 1,
	Circle = 2,
	Ellipse = 4,
	Polygon = 8,
	Rectangle = 0x10,
	RectangleAffine = 0x20,
	CircularAnnulusSection = 0x40,
	EllipticalAnnulusSection = 0x80,
	/// <summary>
	/// 0xFF sets all eight shape bits, NoneUseEntireImage included.
	/// </summary>
	All = 0xFF
}
