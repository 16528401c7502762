/*
 * Defines five explicitly numbered shape types, None = 0 through AnnulusType = 4, converted
 * through the attached TypeConverter.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
#pragma warning disable 1591

namespace Cognex.InSight.Graphic
{
	[TypeConverter(typeof(SolmetorCompositeShapeTypeConverter)), Guid("DC24FF26-B274-4560-912D-9D668311F8C8")]
	public enum SolmetorCompositeShapeType
	{
		None = 0,
		RegionType = 1,
		PolygonType = 2,
		CircleType = 3,
		AnnulusType = 4,
	}
}
